using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types initialText into the Text on this object, a letter a frame. initialText is read as it types,
/// so a text set by another script's Start is the one that shows.
/// </summary>
public class Typewriter : MonoBehaviour
{
    public string initialText = "";

    int letters;

    void Update()
    {
        if (letters < initialText.Length)
        {
            letters++;
            GetComponent<Text>().text = initialText.Substring(0, letters);
        }
    }
}
