/*
 * Keeps a single persistent object alive across scene loads and, on the first run on a device,
 * writes default progress data to PlayerPrefs. The first instance to wake is recorded in a static
 * field and marked to survive scene changes, and any later copy, such as one in a reloaded scene,
 * is destroyed at once. Start seeds lock flags and per-level values for 40 levels only when the
 * marker key is absent. OnDestroy clears the static field only if the destroyed object is the
 * recorded one.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {

    private static GlobalGameObject instance = null;

    // Use this for initialization
    void Awake () {
        // A copy found here is removed with DestroyImmediate, so its Start never runs and cannot
        // repeat the defaults. Its OnDestroy leaves the recorded instance in place because the
        // check there fails.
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
        // Only the presence of the marker key is tested, not its stored value, so the defaults are
        // written once and this method never overwrites later progress.
        if (PlayerPrefs.HasKey("settingsDone100")){
        }
        else
        {
            PlayerPrefs.SetInt("settingsDone100", 2000);
            // Level 1 gets 0 and levels 2 to 40 get 1 under their Locked keys.
            PlayerPrefs.SetInt("level1Locked", 0);
            PlayerPrefs.SetInt("level2Locked", 1);
            PlayerPrefs.SetInt("level3Locked", 1);
            PlayerPrefs.SetInt("level4Locked", 1);
            PlayerPrefs.SetInt("level5Locked", 1);
            PlayerPrefs.SetInt("level6Locked", 1);
            PlayerPrefs.SetInt("level7Locked", 1);
            PlayerPrefs.SetInt("level8Locked", 1);
            PlayerPrefs.SetInt("level9Locked", 1);
            PlayerPrefs.SetInt("level10Locked", 1);
            PlayerPrefs.SetInt("level11Locked", 1);
            PlayerPrefs.SetInt("level12Locked", 1);
            PlayerPrefs.SetInt("level13Locked", 1);
            PlayerPrefs.SetInt("level14Locked", 1);
            PlayerPrefs.SetInt("level15Locked", 1);
            PlayerPrefs.SetInt("level16Locked", 1);
            PlayerPrefs.SetInt("level17Locked", 1);
            PlayerPrefs.SetInt("level18Locked", 1);
            PlayerPrefs.SetInt("level19Locked", 1);
            PlayerPrefs.SetInt("level20Locked", 1);
            PlayerPrefs.SetInt("level21Locked", 1);
            PlayerPrefs.SetInt("level22Locked", 1);
            PlayerPrefs.SetInt("level23Locked", 1);
            PlayerPrefs.SetInt("level24Locked", 1);
            PlayerPrefs.SetInt("level25Locked", 1);
            PlayerPrefs.SetInt("level26Locked", 1);
            PlayerPrefs.SetInt("level27Locked", 1);
            PlayerPrefs.SetInt("level28Locked", 1);
            PlayerPrefs.SetInt("level29Locked", 1);
            PlayerPrefs.SetInt("level30Locked", 1);
            PlayerPrefs.SetInt("level31Locked", 1);
            PlayerPrefs.SetInt("level32Locked", 1);
            PlayerPrefs.SetInt("level33Locked", 1);
            PlayerPrefs.SetInt("level34Locked", 1);
            PlayerPrefs.SetInt("level35Locked", 1);
            PlayerPrefs.SetInt("level36Locked", 1);
            PlayerPrefs.SetInt("level37Locked", 1);
            PlayerPrefs.SetInt("level38Locked", 1);
            PlayerPrefs.SetInt("level39Locked", 1);
            PlayerPrefs.SetInt("level40Locked", 1);
            // Each level also gets its own starting value under a Time key, and these values do
            // not rise in step with the level number.
            PlayerPrefs.SetFloat("level1Time", 110);
            PlayerPrefs.SetFloat("level2Time", 130);
            PlayerPrefs.SetFloat("level3Time", 140);
            PlayerPrefs.SetFloat("level4Time", 145);
            PlayerPrefs.SetFloat("level5Time", 155);
            PlayerPrefs.SetFloat("level6Time", 170);
            PlayerPrefs.SetFloat("level7Time", 190);
            PlayerPrefs.SetFloat("level8Time", 205);
            PlayerPrefs.SetFloat("level9Time", 350);
            PlayerPrefs.SetFloat("level10Time", 150);
            PlayerPrefs.SetFloat("level11Time", 230);
            PlayerPrefs.SetFloat("level12Time", 240);
            PlayerPrefs.SetFloat("level13Time", 260);
            PlayerPrefs.SetFloat("level14Time", 270);
            PlayerPrefs.SetFloat("level15Time", 280);
            PlayerPrefs.SetFloat("level16Time", 305);
            PlayerPrefs.SetFloat("level17Time", 310);
            PlayerPrefs.SetFloat("level18Time", 330);
            PlayerPrefs.SetFloat("level19Time", 360);
            PlayerPrefs.SetFloat("level20Time", 390);
            PlayerPrefs.SetFloat("level21Time", 170);
            PlayerPrefs.SetFloat("level22Time", 180);
            PlayerPrefs.SetFloat("level23Time", 195);
            PlayerPrefs.SetFloat("level24Time", 310);
            PlayerPrefs.SetFloat("level25Time", 140);
            PlayerPrefs.SetFloat("level26Time", 90);
            PlayerPrefs.SetFloat("level27Time", 120);
            PlayerPrefs.SetFloat("level28Time", 130);
            PlayerPrefs.SetFloat("level29Time", 135);
            PlayerPrefs.SetFloat("level30Time", 150);
            PlayerPrefs.SetFloat("level31Time", 295);
            PlayerPrefs.SetFloat("level32Time", 300);
            PlayerPrefs.SetFloat("level33Time", 320);
            PlayerPrefs.SetFloat("level34Time", 350);
            PlayerPrefs.SetFloat("level35Time", 370);
            PlayerPrefs.SetFloat("level36Time", 220);
            PlayerPrefs.SetFloat("level37Time", 230);
            PlayerPrefs.SetFloat("level38Time", 250);
            PlayerPrefs.SetFloat("level39Time", 260);
            PlayerPrefs.SetFloat("level40Time", 270);
            // Save writes the defaults to storage at once instead of waiting for the application
            // to quit.
            PlayerPrefs.Save();
        }

        DontDestroyOnLoad(this.gameObject);
    }

    void OnDestroy()
    {
        // The identity check keeps a destroyed duplicate from clearing the field while the first
        // instance still lives.
        if (instance == this)
        {
            instance = null;
        }
    }
}
