using System.Collections;
using UnityEngine;

/// <summary>
/// The rules of a level: its timer, its coins, the flag that clears it and the trap that fails it.
/// Lives on the object named "Game" beside MainGameUIManager and Store.
/// </summary>
public class GameLogic : MonoBehaviour
{
    public bool timerStarted; // set by the opening popup's first touch
    public bool popUpShown;
    public float timer;
    public GameObject continueGamePopUp; // set from inspector

    int level;
    int coinsInLevel;
    int coinsCollected;

    void Start()
    {
        level = PlayerPrefs.GetInt("levelSelected");
        timer = PlayerPrefs.GetFloat("level" + level + "Time");
        foreach (CustomGameObject item in FindObjectsOfType<CustomGameObject>())
        {
            if (item.isCoin)
            {
                coinsInLevel++;
            }
        }
    }

    void Update()
    {
        if (timerStarted && !popUpShown)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                // Out of time: the continue popup offers a rewarded video, which Store answers.
                timer = 0;
                popUpShown = true;
                GetComponent<MainGameUIManager>().DisableControls();
                continueGamePopUp.SetActive(true);
            }
        }
    }

    public void AddCoinToPlayer()
    {
        coinsCollected++;
    }

    /// <summary>
    /// Called by the flag; the level is cleared only once every coin is collected.
    /// </summary>
    public void CheckWinCriteria()
    {
        if (coinsCollected >= coinsInLevel)
        {
            timerStarted = false;
            PlayerPrefs.SetInt("level" + (level + 1) + "Locked", 0);
            PlayerPrefs.Save();
            ShowNotice("WELL DONE", "Level " + level + " cleared. The next level is unlocked.");
        }
    }

    public IEnumerator LoseGame()
    {
        timerStarted = false;
        yield return new WaitForSeconds(2);
        ShowNotice("LEVEL FAILED", "You hit a trap. Try again!");
    }

    void ShowNotice(string heading, string message)
    {
        PopUpManager popUp = GameObject.Find("PopupCanvas").GetComponent<PopUpManager>();
        popUp.popUpHeadingText.text = heading;
        popUp.popUpMessageText.text = message;
        popUp.DisplayPopUp();
    }
}
