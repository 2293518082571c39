using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
    public string rateUsUrl; // set from inspector: the game's store page

    public void showRateUs()
    {
        Application.OpenURL(rateUsUrl);
    }
}
