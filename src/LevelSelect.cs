using UnityEngine;

/// <summary>
/// The menu's level buttons call SelectLevel with their level's number; a locked level does nothing.
/// </summary>
public class LevelSelect : MonoBehaviour
{
    public void SelectLevel(int level)
    {
        // 0 means unlocked, as GlobalGameObject seeds it.
        if (PlayerPrefs.GetInt("level" + level + "Locked") == 0)
        {
            PlayerPrefs.SetInt("levelSelected", level);
            Application.LoadLevel(2); // the loading scene
        }
    }
}
