/*
 * Asks for a rating on the scene with build index 0 once five minutes have passed since a stored
 * time, unless NeverRate is set.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RatingManager : MonoBehaviour {
    
    // Use this for initialization
	void Awake () {
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("NeverRate") == 0)
        {
            // A missing key reads as 0, so the first run stores the current time. The invariant
            // culture lets the string parse back on any locale.
            if(PlayerPrefs.GetInt("GettingFirstInstance") == 0)
            {
                PlayerPrefs.SetString("oldDateTime", DateTime.Now.ToString(CultureInfo.InvariantCulture));
                PlayerPrefs.SetInt("GettingFirstInstance", 1);
                PlayerPrefs.Save();
            }
            
            DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString("oldDateTime"), CultureInfo.InvariantCulture);

            DateTime newDate = System.DateTime.Now;

            TimeSpan difference = newDate - oldDate;            

            if (SceneManager.GetActiveScene().buildIndex == 0 && difference.TotalMinutes >= 5)
            {
                GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().showRatingPopup();
                // Resetting the stored time spaces out the prompts: with a stored time of 10:00, a
                // load at 10:07 shows the popup and the next one waits until 10:12.
                PlayerPrefs.SetString("oldDateTime", newDate.ToString(CultureInfo.InvariantCulture));
            }            
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
