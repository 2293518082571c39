/*
 * Shows, hides and fades the level's on-screen controls; hiding deactivates the single controls
 * root, so every child control goes with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGameUIManager : MonoBehaviour
{
    public GameObject controls; // set from inspector: the on-screen controls
    public Image actionButton; // set from inspector

    public void DisableControls()
    {
        controls.SetActive(false);
    }

    public void EnableControls()
    {
        controls.SetActive(true);
    }

    public void FadeOutActionButton()
    {
        Color col = actionButton.color;
        col.a = 0;
        actionButton.color = col;
    }
}
