/*
 * Drives one shared popup canvas that shows a plain message, a quit confirmation or a rating
 * request, enabling only the buttons each mode needs. It survives scene loads through the same
 * static-instance check as the other persistent objects, destroying any later copies. The rating
 * choices either store a NeverRate flag or forward to AdsInappManager, and the OK and rating
 * handlers hide the canvas when they are done.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PopUpManager : MonoBehaviour {

    public GameObject popUpCanvas;
    public Text popUpHeadingText;
    public Text popUpMessageText;
    public Image okButton;
    public Image appQuitYesButton;
    public Image appQuitNoButton;
    public Image rateYesButton;
    public Image rateLaterButton;
    public Image rateNeverButton;

    private static PopUpManager instance = null;

	void Awake () {
        if (instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }
	
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Shows the OK button alone. The heading and message texts are left as they are, so whatever
    /// was last set on them is displayed.
    /// </summary>
    public void DisplayPopUp()
    {
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        rateYesButton.gameObject.SetActive(false);
        rateLaterButton.gameObject.SetActive(false);
        rateNeverButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(true);
        popUpCanvas.gameObject.SetActive(true);
    }

    public void OKPressed()
    {
        popUpCanvas.gameObject.SetActive(false);
    }

    public void displayApplicationQuitPopup()
    {
        appQuitNoButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(true);
        okButton.gameObject.SetActive(false);
        rateYesButton.gameObject.SetActive(false);
        rateLaterButton.gameObject.SetActive(false);
        rateNeverButton.gameObject.SetActive(false);

        popUpHeadingText.text = "Alert";
        popUpMessageText.text = "Are you sure you want to quit this game?";
        popUpCanvas.gameObject.SetActive(true);
    }

    public void quitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Hides the OK and quit buttons before showing the canvas, because the canvas is reused and a
    /// previous mode may have left them active.
    /// </summary>
    public void showRatingPopup()
    {
        rateYesButton.gameObject.SetActive(true);
        rateLaterButton.gameObject.SetActive(true);
        rateNeverButton.gameObject.SetActive(true);
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(false);

        popUpHeadingText.text = "RATE THIS GAME";
        popUpMessageText.text = "How do you like this game? Help others by rating it on the AppStore";
        popUpCanvas.gameObject.SetActive(true);
    }

    public void RatingYesPressed()
    {
        GameObject.FindObjectOfType<AdsInappManager>().showRateUs();
        popUpCanvas.gameObject.SetActive(false);
    }

    public void RatingNeverPressed()
    {
        // RatingManager reads this key and stops showing the rating popup once it is nonzero.
        PlayerPrefs.SetInt("NeverRate", 1);
        PlayerPrefs.Save();
        popUpCanvas.gameObject.SetActive(false);
    }

}
