// The engine's part: the scenes that Unity would load from its scene files, built in code.
using Opsive.ThirdPersonController.Input;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// No builder is given for index 1, so LoadLevel(1) prints "no scene 1" and keeps the current
    /// scene.
    /// </summary>
    public static void Register()
    {
        Host.scenes[0] = Menu;
        // The loading screen: the tests show one frame here moving on to scene 3.
        Host.scenes[2] = () =>
        {
            new GameObject("Loading").AddComponent<Loading>();
            new GameObject("CrossPromotion").AddComponent<CrossPromotion>();
        };
        Host.scenes[3] = Level;
    }

    /// <summary>
    /// A child made inactive hides its whole subtree through activeInHierarchy, and GameObject.Find
    /// then misses every object in it.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.SetActive(active);
        return child;
    }

    static void Menu()
    {
        new GameObject("GlobalGameObject").AddComponent<GlobalGameObject>();
        GameObject popup = new GameObject("PopupCanvas");
        PopUpManager manager = popup.AddComponent<PopUpManager>();
        // The canvas starts inactive, so the tests' GameObject.Find("Canvas") is null until the
        // manager shows it; the heading, message and buttons below are found only while it is
        // shown.
        manager.popUpCanvas = Child("Canvas", popup, false);
        manager.popUpHeadingText = Child("Heading", manager.popUpCanvas).AddComponent<Text>();
        manager.popUpMessageText = Child("Message", manager.popUpCanvas).AddComponent<Text>();
        manager.okButton = Child("OK", manager.popUpCanvas).AddComponent<Image>();
        manager.appQuitYesButton = Child("QuitYes", manager.popUpCanvas).AddComponent<Image>();
        manager.appQuitNoButton = Child("QuitNo", manager.popUpCanvas).AddComponent<Image>();
        manager.rateYesButton = Child("RateYes", manager.popUpCanvas).AddComponent<Image>();
        manager.rateLaterButton = Child("RateLater", manager.popUpCanvas).AddComponent<Image>();
        manager.rateNeverButton = Child("RateNever", manager.popUpCanvas).AddComponent<Image>();
        new GameObject("RatingManager").AddComponent<RatingManager>();
        new GameObject("AdsInappManager").AddComponent<AdsInappManager>().rateUsUrl = "market://details?id=com.example.obstaclecourse";
        new GameObject("LevelChoice").AddComponent<LevelSelect>();
    }

    static void Level()
    {
        // All four controls are children of one root, so MainGameUIManager.DisableControls hides
        // them together by deactivating that root.
        GameObject controls = new GameObject("Controls");
        GameObject joystick = Child("Joystick", controls), jump = Child("JumpButton", controls);
        GameObject time = Child("TimeLabel", controls), action = Child("ActionButton", controls);
        joystick.AddComponent<Image>();
        jump.AddComponent<Image>();
        time.AddComponent<Text>().text = "TIME";
        action.AddComponent<UnityVirtualButton>();

        GameObject game = new GameObject("Game");
        // GameLogic looks up MainGameUIManager with GetComponent on its own object, so both must
        // sit on "Game".
        GameLogic logic = game.AddComponent<GameLogic>();
        MainGameUIManager ui = game.AddComponent<MainGameUIManager>();
        ui.controls = controls;
        ui.actionButton = action.AddComponent<Image>();
        game.AddComponent<Store>();
        // The continue popup stays hidden until GameLogic's timer reaches zero.
        logic.continueGamePopUp = Child("ContinuePopup", game, false);

        GameObject sound = new GameObject("SoundManager");
        // SoundManager plays through GetComponent<AudioSource>(), so the source must be on this
        // object; the clip's name gives the output "sound: coin plays once".
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>().coinClip = new AudioClip { name = "coin" };

        GameObject hint = new GameObject("Hint");
        hint.AddComponent<Text>();
        // Typewriter writes into GetComponent<Text>(), so it shares its object with the Text.
        hint.AddComponent<Typewriter>();
        GameObject opening = new GameObject("OpeningPopup");
        // The popup covers x 460 to 1460 and y 240 to 840, so the tests' touch at (900, 500) hits
        // it and one at (100, 100) misses.
        opening.AddComponent<GUITexture>().pixelInset = new Rect(460, 240, 1000, 600);
        DisablePopup popup = opening.AddComponent<DisablePopup>();
        popup.hintText = hint;
        popup.UI = new[] { joystick, jump, time, action };

        // GameLogic.Start counts the active isCoin objects, so this level has 2 coins and the flag
        // clears it only after both are picked up.
        new GameObject("Coin1").AddComponent<CustomGameObject>().isCoin = true;
        new GameObject("Coin2").AddComponent<CustomGameObject>().isCoin = true;
        new GameObject("Flag").AddComponent<CustomGameObject>().isFinalCheckpoint = true;
        new GameObject("Trap").AddComponent<CustomGameObject>().isTrapGameObject = true;

        Tutorial tutorial = new GameObject("TutorialTrigger").AddComponent<Tutorial>();
        // TutorialUI is its own inactive root, so Find sees it only after the tutorial turns it
        // on.
        tutorial.UITarget = new GameObject("TutorialUI");
        tutorial.UITarget.SetActive(false);
        tutorial.buttonTarget = action;

        GameObject player = new GameObject("Player");
        // Host.Trigger passes the entering object's Collider to OnTriggerEnter, so the player
        // needs one.
        player.tag = "Player";
        player.AddComponent<Collider>();
        GameObject camera = Child("PlayerCamera", player);
        // The player stays at the origin, so the direction from the camera to the player is simply
        // minus this position, as the look-at test assumes.
        camera.transform.position = new Vector3(4, 2, -4);
        camera.AddComponent<LookAtTarget>();

        new GameObject("Banner").AddComponent<GUIAspectRatioScale>();
    }
}
