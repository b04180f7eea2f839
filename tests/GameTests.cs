/*
 * Drives the game's scripts through Scenes' layouts and Engine frames, each fact checking one
 * screen through object states, PlayerPrefs and static fields. The engine, PlayerPrefs, input and
 * CanvasManagment's statics are shared by all tests, so parallel runs are turned off and the
 * constructor resets them and loads scene 0 before every test. Go queues a scene and runs one
 * frame so the new scene's Start methods have run; Frames advances 1/60 s of game time per frame,
 * scaled by Time.timeScale, which is how the Invoke delays in the handlers come due.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the example's scenes, the stand-in's scene switching and frames, and
/// CanvasManagment's handlers called as its buttons call them.
/// </summary>
public class GameTests
{
    static CanvasManagment C { get { return CanvasManagment.MyCanvas; } }

    public GameTests()
    {
        // Each test gets a fresh instance, but these statics would otherwise carry over from the
        // previous test.
        PlayerPrefs.Saved.Clear();
        CrossPlatformInputManager.Axes.Clear();
        Input.touches = new Touch[0];
        Time.timeScale = 1;
        CanvasManagment.CurrentLevel = 0;
        Engine.LayOut = Scenes.LayOut;
        Go(0);
    }

    static void Go(int scene)
    {
        // Load only records the index; the frame lays the scene out and runs Start.
        Engine.Load(scene);
        Frames(1);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame(1 / 60f);
    }

    static GameObject Obj(string name)
    {
        // First throws if the loaded scene has no object of that name, which fails the test.
        return Engine.Objects.First(o => o.name == name);
    }

    static bool On(string name)
    {
        // Reads the object's own flag, not whether its parents are active.
        return Obj(name).activeSelf;
    }

    [Fact]
    public void MainMenu_ReadsCashPlaysAndOpensExitDialog()
    {
        // The cash is saved first, then the menu is reloaded so its Start reads 700.
        PlayerPrefs.SetInt("CurrentCash", 700);
        Go(0);
        Assert.Equal(700, CanvasManagment.CurrentCash);
        // From the asserts, argument 0 opens the dialog and 2 closes it.
        C.MainMenu_Exit(0);
        Assert.True(On("ExitDialog"));
        C.MainMenu_Exit(2);
        Assert.False(On("ExitDialog"));
        C.MainMenu_Play();
        // Play only queues scene 1; the frame performs the switch.
        Frames(1);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PlayerSelection_BrowsesAndBuysWithCoins()
    {
        Go(1);
        // Moving right selects Knight, which is locked at 1000, so Select is disabled and the
        // price label reads "$1000".
        C.PlayerSelection_Right();
        Assert.False(Obj("SelectButton").GetComponent<Button>().interactable);
        Assert.Equal("$1000", Obj("Price").GetComponent<Text>().text);
        // 999 is one short of 1000, so buying opens the video offer instead.
        CanvasManagment.CurrentCash = 999;
        C.PlayerSelection_Purchase(0);
        Assert.True(On("Purchase_VideoWindow"));
        C.PlayerSelection_Purchase(2);
        // 1500 - 1000 leaves 500, and the bought Knight can now be selected.
        CanvasManagment.CurrentCash = 1500;
        C.PlayerSelection_Purchase(0);
        Assert.Equal(500, CanvasManagment.CurrentCash);
        Assert.True(Obj("SelectButton").GetComponent<Button>().interactable);
        // Two more steps from Knight (index 1) go to Ghost (2) and wrap round to Hero (0).
        C.PlayerSelection_Right();
        C.PlayerSelection_Right();
        Assert.Equal(0, CanvasManagment.CurrentPlayer);

        // A round trip through the menu shows that the cash and the unlock survive a reload.
        Go(0);
        Go(1);
        Assert.Equal(500, CanvasManagment.CurrentCash);
        Assert.False(C.PlayerSelection.Players[1].Locked);

        // Index 2 is Ghost, marked coming soon, so the banner replaces both purchase controls.
        CanvasManagment.CurrentPlayer = 2;
        Go(1);
        Assert.True(On("CoomingSoonBanner"));
        Assert.False(On("PurchaseButton"));
        Assert.False(On("PurchaseBanner"));
    }

    [Fact]
    public void PlayerSelection_RewardedVideoPaysOrClosesWhenNoneIsReady()
    {
        Go(1);
        // Argument 1 starts the rewarded ad; finishing it as complete pays the RewardAmount of
        // 500.
        C.PlayerSelection_Purchase(1);
        HZIncentivizedAd.Finish(true);
        Assert.Equal(500, CanvasManagment.CurrentCash);

        // With 500 cash Knight cannot be bought, and the second video request finds no ad and
        // shows videonotavailable.
        C.PlayerSelection_Right();
        C.PlayerSelection_Purchase(0);
        C.PlayerSelection_Purchase(1);
        Assert.True(On("videonotavailable"));
        // After 40 frames (0.667 s) the window is still open and after 45 (0.75 s) it has closed,
        // so the delayed close falls between the two.
        Frames(40);
        Assert.True(On("Purchase_VideoWindow"));
        Frames(5);
        Assert.False(On("Purchase_VideoWindow"));
        Assert.True(On("Knight"));
    }

    [Fact]
    public void LevelSelection_OpensLocksUpToLockedLevelAndLoadsTheLevel()
    {
        // LockedLevel 2 opens levels 0 to 2: Lock0..Lock2 off, Lock3 and Lock4 on.
        PlayerPrefs.SetInt("LockedLevel", 2);
        Go(2);
        Assert.Equal(new[] { false, false, false, true, true }, C.LevelSelecion.Locks.Select(l => l.activeSelf));
        // Choosing level 3 stores it as CurrentLevel and moves to scene 3 on the next frame.
        C.LevelSelection_LevelLoad(3);
        Frames(1);
        Assert.Equal(3, CanvasManagment.CurrentLevel);
        Assert.Equal(3, Application.loadedLevel);

        Go(2);
        // Calling the handler again reads the raised value without a reload and hides all five
        // locks.
        PlayerPrefs.SetInt("LockedLevel", 5);
        C.LevelSelection_LevelLocks();
        Assert.All(C.LevelSelecion.Locks, l => Assert.False(l.activeSelf));
    }

    [Fact]
    public void Loading_FillsTheBarThenPlaysAlsoAfterALoss()
    {
        Go(4);
        // After a loss, argument 3 leads to the loading scene; about a second in, the bar is near
        // half, and within 70 more frames the game scene 4 is back.
        C.GamePlay_YouLoss(0);
        C.GamePlay_lossinput(3);
        Frames(60);
        Assert.Equal(3, Application.loadedLevel);
        Assert.InRange(Obj("FillerImage").GetComponent<Image>().fillAmount, 0.4f, 0.6f);
        Frames(70);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void GamePlay_WindowsStopAndResumeTime()
    {
        Go(4);
        // The gameplay scene opens on the objective with time stopped until it is dismissed.
        Assert.True(On("Objective"));
        Assert.Equal(0, Time.timeScale);
        C.Gameplay_Objective();
        Assert.Equal(1, Time.timeScale);
        C.Gameplay_pause(0);
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("PauseWindow"));
        C.Gameplay_pause(2);
        Assert.Equal(1, Time.timeScale);
        // With time running, YouLoss appears between 185 and 195 frames, about 3.08 to 3.25 s
        // after PowerDown.
        C.PowerDown(2);
        Frames(185);
        Assert.False(On("YouLoss"));
        Frames(10);
        Assert.True(On("YouLoss"));
    }

    [Fact]
    public void GamePlay_WinPaysAndOpensTheNextLevelOnlyFromTheHighest()
    {
        Go(4);
        // A win at level 0 leaves cash at 1000, pauses the audio and saves LockedLevel 1.
        C.GamePlay_YouWin(0);
        Assert.Equal(1000, CanvasManagment.CurrentCash);
        Assert.True(C.GetComponent<AudioSource>().Paused);
        Assert.Equal(1, PlayerPrefs.GetInt("LockedLevel"));
        // Winning level 0 again does not raise LockedLevel past 1, since level 0 is no longer the
        // highest open level.
        C.GamePlay_YouWin(0);
        Assert.Equal(1, PlayerPrefs.GetInt("LockedLevel"));
        // Argument 2 goes to level selection, where only level 1 has been opened.
        C.GamePlay_lossinput(2);
        Frames(1);
        Assert.False(On("Lock1"));
        Assert.True(On("Lock2"));
    }

    [Fact]
    public void ChrachterCustomize_ShowsTheChosenHalmetAlone()
    {
        Go(5);
        // Choosing index 2 shows that helmet and leaves the other two hidden.
        C.ChrachterSelection_Halmet(2);
        Assert.Equal(new[] { false, false, true }, C.ChrachterCustomize.Halmets.Select(h => h.Player.activeSelf));
    }

    [Fact]
    public void Hud_DrainsStaminaRefillsWhenIdleAndShowsCashAndPower()
    {
        Go(4);
        // Ten frames of laser drain stamina from 1 to 0.95.
        PlayerController.MyPlayer.Laser = true;
        Frames(10);
        Assert.Equal(0.95f, Obj("Stamina").GetComponent<Image>().fillAmount, 3);
        PlayerController.MyPlayer.Laser = false;
        // Stamina does not refill while moving.
        CrossPlatformInputManager.Axes["Horizontal"] = 1;
        Frames(10);
        Assert.Equal(0.95f, StatusBar.PlayerStamina, 3);
        // Ten idle frames refill only 0.001, to 0.951.
        CrossPlatformInputManager.Axes["Horizontal"] = 0;
        Frames(10);
        Assert.Equal(0.951f, StatusBar.PlayerStamina, 4);

        // One frame with the player's power at 0 opens YouLoss, while the HUD shows the cash and
        // the enemy's power as a fill.
        CanvasManagment.CurrentCash = 1234;
        Obj("Enemy").GetComponent<EnmyAI>().Power = 0.3f;
        StatusBar.PlayerPower = 0;
        Frames(1);
        Assert.True(On("YouLoss"));
        Assert.Equal("$ 1234", Obj("CashLabel").GetComponent<Text>().text);
        Assert.Equal(0.3f, Obj("EnemyPower").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void Touch_TracksOnlyTheMiddleAndResetsOnEnd()
    {
        Go(4);
        // A touch at x 100 is ignored; once it is at x 500, its delta (3, 4) becomes the values.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 50), deltaPosition = new Vector2(3, 4) } };
        Frames(1);
        Assert.Equal(0, TouchInput.xValue);
        Input.touches[0].position.x = 500;
        Frames(1);
        Assert.Equal(3, TouchInput.xValue);
        Assert.Equal(4, TouchInput.yValue);
        // Ending the touch resets both values to 0.
        Input.touches[0].phase = TouchPhase.Ended;
        Frames(1);
        Assert.Equal(0, TouchInput.xValue);
        Assert.Equal(0, TouchInput.yValue);

        // Of two fingers, only finger 1 at x 500 is tracked, so x takes its delta of 5.
        Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Began, position = new Vector2(100, 50) },
            new Touch { fingerId = 1, phase = TouchPhase.Began, position = new Vector2(500, 50), deltaPosition = new Vector2(5, 6) } };
        Frames(1);
        Assert.Equal(5, TouchInput.xValue);
        // Finger 1 stays tracked by id even though this touch carries no position.
        Input.touches = new[] { new Touch { fingerId = 1, phase = TouchPhase.Moved, deltaPosition = new Vector2(7, 8) } };
        Frames(1);
        Assert.Equal(7, TouchInput.xValue);
        // Cancelling, like ending, resets the value to 0.
        Input.touches[0].phase = TouchPhase.Canceled;
        Frames(1);
        Assert.Equal(0, TouchInput.xValue);
    }

    [Fact]
    public void Ground_GroundOrBuildingGrounds()
    {
        Go(4);
        Animator animator = Obj("Player").GetComponent<Animator>();
        Assert.Equal(true, animator.Parameters["Grounded"]);
        // With Ground hidden, the active Building alone still grounds the player.
        Obj("Ground").SetActive(false);
        Obj("Building").SetActive(true);
        Frames(1);
        Assert.Equal(true, animator.Parameters["Grounded"]);
        // With neither box active, Grounded turns false.
        Obj("Building").SetActive(false);
        Frames(1);
        Assert.Equal(false, animator.Parameters["Grounded"]);
    }

    [Fact]
    public void Animator_BtnStateResetsAndGroundStateGrounds()
    {
        Go(4);
        Animator animator = Obj("Player").GetComponent<Animator>();
        // The state tag "BTN" resets FightCode and Fire, turns root motion on and clears Grounded;
        // the tag "Ground" sets Grounded again.
        animator.SetInteger("FightCode", 5);
        animator.StateTag = "BTN";
        Frames(1);
        Assert.Equal(0, animator.Parameters["FightCode"]);
        Assert.Equal(false, animator.Parameters["Fire"]);
        Assert.True(animator.applyRootMotion);
        Assert.False(PlayerController.MyPlayer.Grounded);
        animator.StateTag = "Ground";
        Frames(1);
        Assert.True(PlayerController.MyPlayer.Grounded);
    }
}
