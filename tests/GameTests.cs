/*
 * Plays the game through the stub engine's Host hooks, and every test starts from a fresh engine
 * with its own temporary PlayerPrefs file. The helpers chain together. Launch resets the host,
 * registers the scenes and runs the menu for one frame. PlayLevel goes on from there: it unlocks a
 * level, picks it and runs through the loading scene into the level. CloseOpeningPopup then
 * touches inside the opening popup to start play. Every frame is 0.1 s, so a frame count maps to
 * game seconds, and Output captures the console lines through which the stubs report sounds and
 * opened URLs.
 */
using System;
using System.Globalization;
using System.IO;
using Opsive.ThirdPersonController.Input;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// A new GUID name gives each call a file that does not exist yet, so the settings start empty
    /// and no test sees another's saves.
    /// </summary>
    static string NewPrefs() { return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"); }

    static void Frames(int n)
    {
        // 0.1 s per frame: Frames(20) is 2 s of game time at timeScale 1.
        for (int i = 0; i < n; i++) Host.Frame(0.1f);
    }

    // The game as a player starts it: the menu, after its first frame.
    static void Launch(string prefs)
    {
        // Reset clears the objects and the cached settings; Register only overwrites the same
        // dictionary entries, so calling it on every launch is harmless.
        Host.Reset(prefs);
        Scenes.Register();
        Application.LoadLevel(0);
        // One frame runs the Start methods of the menu's behaviours.
        Frames(1);
    }

    /// <summary>
    /// Find sees only active objects, so this throws a NullReferenceException for a hidden or
    /// missing name.
    /// </summary>
    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    /// <summary>
    /// The popup canvas is an inactive child until shown, so this is true only while a popup is up.
    /// </summary>
    static bool CanvasShown() { return GameObject.Find("Canvas") != null; }

    static string Output(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        // The finally restores the real console even when the action throws.
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    // From the menu through the loading screen into the level, its opening pop-up still up.
    static void PlayLevel(int level)
    {
        Launch(NewPrefs());
        // The level is unlocked directly, so any level can be played without clearing the ones
        // before it.
        PlayerPrefs.SetInt("level" + level + "Locked", 0);
        Get<LevelSelect>("LevelChoice").SelectLevel(level);
        // The first frame lets the loading screen move on to scene 3, and the second runs the
        // level's Start methods.
        Frames(2);
    }

    static void CloseOpeningPopup()
    {
        // (900, 500) lies inside the opening popup's inset of 460 to 1460 by 240 to 840, and the
        // touch lasts for this one frame only.
        Host.Touch(900, 500);
        Frames(1);
    }

    [Fact]
    public void FirstRunSeedsTheSettingsOnceAndKeepsOneInstance()
    {
        string prefs = NewPrefs();
        Launch(prefs);
        Assert.Equal(0, PlayerPrefs.GetInt("level1Locked"));
        Assert.Equal(1, PlayerPrefs.GetInt("level2Locked"));
        Assert.Equal(1, PlayerPrefs.GetInt("level40Locked"));
        Assert.Equal(350f, PlayerPrefs.GetFloat("level9Time"));

        // Loading the menu again must not leave a second copy of these objects.
        Application.LoadLevel(0);
        Frames(1);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<GlobalGameObject>());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PopUpManager>());

        PlayerPrefs.SetFloat("level1Time", 5);
        // Quit writes the file, and the next Launch drops the cached values and reads the file
        // again, so the 5 proves it was stored.
        Application.Quit();
        Launch(prefs);
        Assert.Equal(5f, PlayerPrefs.GetFloat("level1Time"));
    }

    [Fact]
    public void RatingPromptComesFiveMinutesAfterTheLastUntilNever()
    {
        string prefs = NewPrefs();
        Launch(prefs);
        Assert.False(CanvasShown());

        // Four minutes ago is under the five-minute gap in the test's name, so no prompt should
        // show; the six minutes used below is over it.
        PlayerPrefs.SetString("oldDateTime", DateTime.Now.AddMinutes(-4).ToString(CultureInfo.InvariantCulture));
        Application.Quit();
        Launch(prefs);
        Assert.False(CanvasShown());

        PlayerPrefs.SetString("oldDateTime", DateTime.Now.AddMinutes(-6).ToString(CultureInfo.InvariantCulture));
        Application.Quit();
        Launch(prefs);
        Assert.Equal("RATE THIS GAME", Get<Text>("Heading").text);
        Assert.NotNull(GameObject.Find("RateNever"));
        Assert.Contains("open URL: market://", Output(() => Get<PopUpManager>("PopupCanvas").RatingYesPressed()));
        Assert.False(CanvasShown());

        Get<PopUpManager>("PopupCanvas").showRatingPopup();
        Get<PopUpManager>("PopupCanvas").RatingNeverPressed();
        Assert.False(CanvasShown());
        // Even an overdue time must not bring the prompt back after Never.
        PlayerPrefs.SetString("oldDateTime", DateTime.Now.AddMinutes(-6).ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.Save();
        Launch(prefs);
        Assert.False(CanvasShown());
    }

    [Fact]
    public void QuitPopupAsksAndQuitsOnYes()
    {
        Launch(NewPrefs());
        PopUpManager popUp = Get<PopUpManager>("PopupCanvas");
        popUp.displayApplicationQuitPopup();
        Assert.NotNull(GameObject.Find("QuitYes"));
        // The quit popup shows its yes and no buttons but hides OK, and Find sees only active
        // objects.
        Assert.Null(GameObject.Find("OK"));
        popUp.OKPressed();
        Assert.False(CanvasShown());
        // OK only closes the popup; the game keeps running until quitGame is called.
        Assert.False(Host.quit);
        popUp.quitGame();
        Assert.True(Host.quit);
    }

    [Fact]
    public void LevelChoiceRefusesALockedLevel()
    {
        Launch(NewPrefs());
        Get<LevelSelect>("LevelChoice").SelectLevel(2);
        // The level-2 request is refused, so the menu stays as scene 0.
        Assert.Equal(0, Host.scene);
        Get<LevelSelect>("LevelChoice").SelectLevel(1);
        Assert.Equal(1, PlayerPrefs.GetInt("levelSelected"));
        Assert.Equal(2, Host.scene);
    }

    [Fact]
    public void LoadingScreenHidesThePromotionAndOpensTheLevel()
    {
        Launch(NewPrefs());
        Application.LoadLevel(2);
        CrossPromotion promotion = Get<CrossPromotion>("CrossPromotion");
        // With timeScale 0 this frame's deltaTime is 0; the loading screen is expected to put
        // timeScale back to 1.
        Time.timeScale = 0;
        Frames(1);
        Assert.False(promotion.iconShown);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, Host.scene);
    }

    [Fact]
    public void OpeningPopupGreetsAndGivesBackTheControlsOnATouch()
    {
        PlayLevel(8);
        // 200 frames give the typewriter, at one letter a frame, time to finish the greeting.
        Frames(200);
        Assert.Contains("YOUR SECOND WEEK OF TRAINING", Get<Text>("Hint").text);
        Assert.Equal(0f, Get<Image>("Joystick").color.a);
        Assert.Equal(0f, Get<Text>("TimeLabel").color.a);

        // (100, 100) falls outside the popup's inset, so the popup stays and the timer does not
        // start.
        Host.Touch(100, 100);
        Frames(1);
        Assert.NotNull(GameObject.Find("OpeningPopup"));
        Assert.False(Get<GameLogic>("Game").timerStarted);

        CloseOpeningPopup();
        Assert.Null(GameObject.Find("OpeningPopup"));
        Assert.Null(GameObject.Find("Hint"));
        Assert.Equal(1f, Get<Image>("Joystick").color.a);
        Assert.Equal(1f, Get<Text>("TimeLabel").color.a);
        Assert.Equal(0f, Get<Image>("ActionButton").color.a);
        Assert.True(Get<GameLogic>("Game").timerStarted);
    }

    [Fact]
    public void FlagClearsTheLevelOnlyWithEveryCoin()
    {
        PlayLevel(1);
        CloseOpeningPopup();
        GameObject player = GameObject.Find("Player");
        Assert.Contains("sound: coin", Output(() => Host.Trigger(player, GameObject.Find("Coin1"))));
        Assert.Null(GameObject.Find("Coin1"));
        // Only one of the two coins is taken, so the flag must neither show a notice nor unlock
        // level 2.
        Host.Trigger(player, GameObject.Find("Flag"));
        Assert.False(CanvasShown());
        Assert.Equal(1, PlayerPrefs.GetInt("level2Locked"));

        Host.Trigger(player, GameObject.Find("Coin2"));
        Host.Trigger(player, GameObject.Find("Flag"));
        Assert.Equal("WELL DONE", Get<Text>("Heading").text);
        Assert.NotNull(GameObject.Find("OK"));
        Assert.False(Get<GameLogic>("Game").timerStarted);
        // Clearing a level saves at once, so the file already holds the int line for level2Locked.
        Assert.Contains("level2Locked\ti\t0", File.ReadAllText(Host.prefsFile));
    }

    [Fact]
    public void TrapDisablesTheControlsAndFailsTheLevelAfterAMoment()
    {
        PlayLevel(1);
        CloseOpeningPopup();
        Host.Trigger(GameObject.Find("Player"), GameObject.Find("Trap"));
        // The trap deactivates the Controls root, so Find no longer sees it.
        Assert.Null(GameObject.Find("Controls"));
        Assert.False(Get<GameLogic>("Game").timerStarted);
        // 5 frames are 0.5 s, short of the trap's wait; the 20 frames that follow bring the total
        // to 2.5 s, past it.
        Frames(5);
        Assert.False(CanvasShown());
        Frames(20);
        Assert.Equal("LEVEL FAILED", Get<Text>("Heading").text);
    }

    [Fact]
    public void TimerRunsOutIntoTheContinuePopupThatTheVideoCloses()
    {
        PlayLevel(26);
        // Before the popup is closed the timer is not running, so it keeps level 26's seeded 90 s.
        Frames(10);
        GameLogic logic = Get<GameLogic>("Game");
        Assert.Equal(90f, logic.timer);
        CloseOpeningPopup();
        // 890 frames are 89 s, which leaves 1 s on the clock; the next 20 frames pass zero, where
        // the timer is held at 0.
        Frames(890);
        Assert.Null(GameObject.Find("ContinuePopup"));
        Frames(20);
        Assert.Equal(0f, logic.timer);
        Assert.True(logic.popUpShown);
        Assert.NotNull(GameObject.Find("ContinuePopup"));
        Assert.Null(GameObject.Find("Controls"));

        Get<Store>("Game").userCompletedChartboostVideo();
        Assert.Null(GameObject.Find("ContinuePopup"));
        Assert.NotNull(GameObject.Find("Controls"));
        Assert.Equal(30f, logic.timer);
        Frames(1);
        // One 0.1 s frame takes 30 to 29.9, compared to 3 decimals because of float rounding.
        Assert.Equal(29.9f, logic.timer, 3);
    }

    [Fact]
    public void TutorialTriggerFiresOnce()
    {
        PlayLevel(1);
        Assert.Null(GameObject.Find("TutorialUI"));
        Host.Trigger(GameObject.Find("Player"), GameObject.Find("TutorialTrigger"));
        Assert.NotNull(GameObject.Find("TutorialUI"));
        Assert.True(Get<UnityVirtualButton>("ActionButton").test1);
        Assert.Null(GameObject.Find("TutorialTrigger"));
    }

    [Fact]
    public void AspectRatioScalesY()
    {
        // Screen's fields are static and Reset does not touch them, so later tests run at 2000 by
        // 1000 too.
        Screen.width = 2000;
        Screen.height = 1000;
        PlayLevel(1);
        Assert.Equal(0.2f, GameObject.Find("Banner").transform.localScale.y, 5);
    }

    [Fact]
    public void LookAtTargetTurnsToFaceItsParent()
    {
        PlayLevel(1);
        Transform camera = GameObject.Find("PlayerCamera").transform;
        // The player is at the origin, so the way to the parent is minus the camera's position;
        // after 60 frames the camera's forward, +Z turned by its rotation, must point that way.
        System.Numerics.Vector3 toParent = System.Numerics.Vector3.Normalize(-camera.position.v);
        Frames(60);
        System.Numerics.Vector3 forward = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, camera.rotation.q);
        Assert.True(System.Numerics.Vector3.Distance(forward, toParent) < 0.001f);
    }
}
