/*
 * Drives the UI of the menu, selection, loading, customization and gameplay scenes from one
 * MonoBehaviour: the inspector sets CurrentScene, and Start runs the matching setup branch.
 * Progress lives in static fields (cash, level, selected player and equipment) that outlive scene
 * loads; the main menu branch reads them from PlayerPrefs, while purchases, rewarded videos and
 * wins write cash and unlocks back. Navigation mostly moves one build index forward or back, so
 * the scene build order must follow the menu flow. Many public handlers take an int that picks one
 * button's action. Modal windows pause the game through Time.timeScale, and the matching close
 * action sets it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasManagment : MonoBehaviour
{

    /// <summary>
    /// Inspector group holding the exit confirmation dialog that MainMenu_Exit shows and hides.
    /// </summary>
    [System.Serializable]
    public class MM
    {
        public GameObject ExitDialog;
    }
    /// <summary>
    /// Inspector group of lock overlays, one per level, in level order; index i is hidden once
    /// level i is unlocked.
    /// </summary>
    [System.Serializable]
    public class LS
    {
        public GameObject[] Locks;
    }
    /// <summary>
    /// One selectable item. Its Price is compared with CurrentCash, and the Player object is shown
    /// or hidden as the selection moves. The object's name is also the PlayerPrefs key that records
    /// a purchase, so renaming it in the scene makes a bought item read as locked again.
    /// </summary>
    [System.Serializable]
    public class PlayerMenu
    {
        public GameObject Player;
        public int Price;
        /// <summary>
        /// Set in the inspector and cleared at runtime when the saved purchase key is 1; it is
        /// checked before CoomingSoon, so an item with both flags shows the purchase banner.
        /// </summary>
        public bool Locked;
        public bool CoomingSoon;
    }
    /// <summary>
    /// Inspector references for the player selection screen. The same three banner and button
    /// objects are switched into one of three states: locked, coming soon or selectable.
    /// </summary>
    [System.Serializable]
    public class CS
    {
        public GameObject CoomingSoonBanner, PurchaseBanner, SelectButton, PurchaseButton,
        Purchase_VideoWindow, CongratsOnCoinWindow, UnlockedPlayerWindow, InputButtons,videonotavailable;
        /// <summary>
        /// Cash granted when a rewarded video finishes on this screen.
        /// </summary>
        public int RewardAmount;
        public float PlayerRotateSpeed;
        public PlayerMenu[] Players;

    }
    /// <summary>
    /// Inspector references for the character customization screen. Its item arrays are indexed
    /// directly by the static Current* values, which must stay below each array's length.
    /// </summary>
    [System.Serializable]
    public class CC
    {
        public GameObject CoomingSoonBanner, PurchaseBanner, SelectButton, PurchaseButton,
        Purchase_VideoWindow, CongratsOnCoinWindow, UnlockedPlayerWindow, InputButtons;
        public int RewardAmount;
        public float PlayerRotateSpeed;
        public PlayerMenu[] Players;
        public PlayerMenu[] Halmets;
        public PlayerMenu[] Shields;
        public PlayerMenu[] Thunder;
        public PlayerMenu[] Weapons;

    }
    [System.Serializable]
    public class LD
    {
        public GameObject FillerImage;
    }
    [System.Serializable]
    public class GP
    {
        public GameObject YouWin, YouLoss, YouDrown, GameOver, Busted, Objective, WatchVideo, Player,
        PauseWindow, SettingWindow, InputFolder, SteeringOr3d, ButtonsOr2d;
    }
    /// <summary>
    /// Chosen per scene in the inspector; Start branches on it to decide which setup to run.
    /// </summary>
    public enum MyScene
    {
        Mainmenu, Levelselection, PlayerSelection, Loading, GamePlay, ChrachterCustomize
    };
    /// <summary>
    /// Set by each scene's Start, so it holds the instance from the most recently started scene.
    /// </summary>
    public static RectTransform MyRect;
    /// <summary>
    /// Set just before a reward video is shown on the player selection screen. The ad listener
    /// grants cash only while it is true, and Reawarded_Video clears it so one grant is not
    /// repeated.
    /// </summary>
    public static bool iscash;
    GameObject video;
    public MyScene CurrentScene;
    public MM MainMenu;
    public LS LevelSelecion;
    public CS PlayerSelection;
    public LD Loading;
    public GP GamePlay;
    public CC ChrachterCustomize;
    /// <summary>
    /// Static, so these values carry across scene loads. Only the main menu branch of Start reads
    /// them from PlayerPrefs; a scene entered without passing the main menu sees zeros.
    /// CurrentLevel is never read from PlayerPrefs.
    /// </summary>
    public static int CurrentLevel, CurrentInput, CurrentPlayer, CurrentCash, CurrentWeapon, CurrentHalmet, CurrentShield, CurrentThunder;
    /// <summary>
    /// Holds the background load started in the Loading scene; MyLoading releases it.
    /// </summary>
    AsyncOperation async = null;
    public static CanvasManagment MyCanvas;

    int amount;

    /// <summary>
    /// Registers an ad display listener. Cash is granted only when the ad reports a complete result
    /// and iscash is set. It then closes the purchase window and brings back the input buttons.
    /// </summary>
    public void showreward()
    {
        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("incentivized_result_complete"))
            {
                // You can now reward the user.
                if (iscash == true)
                {
                    Reawarded_Video(PlayerSelection.RewardAmount);
                    PlayerSelection.Purchase_VideoWindow.SetActive(false);
                    PlayerSelection.InputButtons.SetActive(true);
                }
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
                // The user did not view the complete ad.
            }
        };
        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
    }
    /// <summary>
    /// Adds the reward, saves the new total, and shows the current player model again, because
    /// opening the purchase window hid every model.
    /// </summary>
    public void Reawarded_Video(int WinAmount)
    {
        iscash = false;
        CurrentCash = CurrentCash + WinAmount;

        PlayerPrefs.SetInt("CurrentCash", CurrentCash);
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);
       

    }
    /// <summary>
    /// A time scale of 0 stops scaled time, which also holds back Invoke timers until time is
    /// resumed.
    /// </summary>
    public static void StopTimeScale(string Name)
    {
        Time.timeScale = 0;
    }
    public static void ResumeTimeScale(string Name)
    {
        Time.timeScale = 1;
    }
    void Start()
    {
        MyRect = GetComponent<RectTransform>();
        MyCanvas = this;

        {
            // The main menu is the only place that loads saved progress. PlayerPrefs.GetInt
            // returns 0 for a missing key, so a first run starts on item 0 with no cash and input
            // mode 0.
            if (CurrentScene == MyScene.Mainmenu)
            {
                Time.timeScale = 1;
                Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
                Heyzap.HZIncentivizedAd.Fetch();
                ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
                CurrentInput = PlayerPrefs.GetInt("CurrentInput");
                CurrentPlayer = PlayerPrefs.GetInt("CurrentPlayer");
                CurrentCash = PlayerPrefs.GetInt("CurrentCash");
                CurrentWeapon = PlayerPrefs.GetInt("CurrentWeapon");
                CurrentHalmet = PlayerPrefs.GetInt("CurrentHalmet");
                CurrentShield = PlayerPrefs.GetInt("CurrentShield");
                CurrentThunder = PlayerPrefs.GetInt("CurrentThunder");

            }
            else if (CurrentScene == MyScene.Loading)
            {
                Time.timeScale = 1;
                Heyzap.HZIncentivizedAd.Fetch();
                // Loads the next build index in the background, but holds activation until the
                // fake progress bar in MyLoading fills.
                async = SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
                async.allowSceneActivation = false;
                MyLoading();
            }
            else if (CurrentScene == MyScene.PlayerSelection)
            {
                Heyzap.HZIncentivizedAd.Fetch();
                ResumeTimeScale("Player Selection");
                PlayerSelection_Start();

            }
            else if (CurrentScene == MyScene.Levelselection)
            {
                Time.timeScale = 1;
                Heyzap.HZIncentivizedAd.Fetch();
                Debug.Log("lock is" + PlayerPrefs.GetInt("LockedLevel"));
                LevelSelection_LevelLocks();
            }
            else if (CurrentScene == MyScene.GamePlay)
            {
                // The saved input mode is applied before time is stopped. Modes 1 to 4 resume time
                // inside GamePlay_InputSettings, so reversing the order would leave the game
                // running behind the objective window. Saved mode 0 matches no branch and changes
                // nothing.
                Heyzap.HZIncentivizedAd.Fetch();
                GamePlay.Objective.SetActive(true);
                GamePlay_InputSettings(PlayerPrefs.GetInt("CurrentInput"));
                StopTimeScale("Objective Window Open");
                
            }
            else if (CurrentScene == MyScene.ChrachterCustomize)
            {
                Time.timeScale = 1;
                Heyzap.HZIncentivizedAd.Fetch();
                CS_Start();
            }
        }
    }
    /// <summary>
    /// Stores the chosen level in static CurrentLevel, which GamePlay_YouWin later compares with
    /// LockedLevel, then moves one scene forward.
    /// </summary>
    public void LevelSelection_LevelLoad(int i)
    {
        Heyzap.HZInterstitialAd.Show();
        CurrentLevel = i;

        Application.LoadLevel(Application.loadedLevel + 1);

    }
    public void LevelSelection_Back()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();

        }
        Application.LoadLevel(Application.loadedLevel - 1);
    }
    /// <summary>
    /// With no LockedLevel saved, GetInt gives 0, so the first lock is always hidden.
    /// </summary>
    public void LevelSelection_LevelLocks()
    {
        // The bound is inclusive, so levels 0 through LockedLevel are opened; with LockedLevel 2,
        // Locks[0], Locks[1] and Locks[2] are hidden. Once the last level is won all are hidden.
        for (int i = 0; i <= PlayerPrefs.GetInt("LockedLevel") && i < LevelSelecion.Locks.Length; i++)
        {
            LevelSelecion.Locks[i].SetActive(false);

        }
    }
    public void MainMenu_Play()
    {
        SceneManager.LoadScene(Application.loadedLevel + 1);
    }
    public void MainMenu_More(string link)
    {
       
        link = "https://play.google.com/store/apps/developer?id=Example%20Publisher&hl=en";
        Application.OpenURL(link);
    }
    public void MainMenu_Rate(string link)
    {
        Application.OpenURL(link);
    }
    /// <summary>
    /// 0 shows an interstitial ad and the exit dialog, 1 quits, and any other value closes the
    /// dialog.
    /// </summary>
    public void MainMenu_Exit(int i)
    {
        if (i == 0)
        {
            ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
            MainMenu.ExitDialog.SetActive(true);
        }
        else if (i == 1)
        {
            Application.Quit();
        }
        else
        {
            MainMenu.ExitDialog.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the current model, then unlocks every locked item whose purchase key is saved as 1.
    /// The current item's banners are then set only for the locked and coming-soon cases; for a
    /// free item the buttons keep their existing state. That is why the purchase path steps left
    /// then right afterwards.
    /// </summary>
    void PlayerSelection_Start()
    {
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);
        for (int i = 0; i < PlayerSelection.Players.Length; i++)
        {


            if (PlayerSelection.Players[i].Locked == true)
            {

                if (PlayerPrefs.GetInt(PlayerSelection.Players[i].Player.name.ToString()) == 1)
                {

                    PlayerSelection.Players[i].Locked = false;
                }

            }
        }
        if (PlayerSelection.Players[CurrentPlayer].Locked == true)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(false);
            PlayerSelection.PurchaseBanner.SetActive(true);
            PlayerSelection.PurchaseButton.SetActive(true);
            PlayerSelection.PurchaseButton.transform.GetChild(0).GetComponent<Text>().text = "$" + PlayerSelection.Players[CurrentPlayer].Price.ToString();
        }
        else if (PlayerSelection.Players[CurrentPlayer].CoomingSoon == true)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(true);
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
        }
            

    }
    /// <summary>
    /// Steps forward with wrap-around: with 4 players, index 3 goes to 0. It hides the old model,
    /// sets the banners and Select button for the new one, then shows it.
    /// </summary>
    public void PlayerSelection_Right()
    {
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(false);
        if (CurrentPlayer == PlayerSelection.Players.Length - 1)
        {
            CurrentPlayer = 0;
        }

        else
        {
            CurrentPlayer++;
        }
        if (PlayerSelection.Players[CurrentPlayer].Locked == true)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(false);
            PlayerSelection.PurchaseBanner.SetActive(true);
            PlayerSelection.PurchaseButton.SetActive(true);
            PlayerSelection.PurchaseButton.transform.GetChild(0).GetComponent<Text>().text = "$" + PlayerSelection.Players[CurrentPlayer].Price.ToString();
        }
        else if (PlayerSelection.Players[CurrentPlayer].CoomingSoon == true)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(true);
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);


        }
        else
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = true;
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
            PlayerSelection.CoomingSoonBanner.SetActive(false);

        }
        Debug.Log(CurrentPlayer.ToString());
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);
    }
    /// <summary>
    /// Mirror of PlayerSelection_Right: with 4 players, index 0 wraps to 3.
    /// </summary>
    public void PlayerSelection_Left()
    {
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(false);
        if (CurrentPlayer == 0)
        {
            CurrentPlayer = PlayerSelection.Players.Length - 1;
        }

        else
        {
            CurrentPlayer--;

        }
        if (PlayerSelection.Players[CurrentPlayer].Locked == true)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(false);
            PlayerSelection.PurchaseBanner.SetActive(true);
            PlayerSelection.PurchaseButton.SetActive(true);
            PlayerSelection.PurchaseButton.transform.GetChild(0).GetComponent<Text>().text = "$" + PlayerSelection.Players[CurrentPlayer].Price.ToString();
        }
        else if (PlayerSelection.Players[CurrentPlayer].CoomingSoon == true)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(true);
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);

        }
        else
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = true;
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
            PlayerSelection.CoomingSoonBanner.SetActive(false);

        }
        Debug.Log(CurrentPlayer.ToString());
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);


    }
    /// <summary>
    /// Runs 0.7 s after the "video not available" popup opens. It closes the popup and the purchase
    /// window and restores the buttons and model.
    /// </summary>
    public void waitforpopup()
    {
        PlayerSelection.Purchase_VideoWindow.SetActive(false);
        PlayerSelection.InputButtons.SetActive(true);
        PlayerSelection.videonotavailable.SetActive(false);
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);
    }
    /// <summary>
    /// 0 buys with cash or, if short, opens the purchase/video window; 1 plays a reward video; 2
    /// closes the purchase window; 3 closes the unlocked window.
    /// </summary>
    public void PlayerSelection_Purchase(int i)
    {
        if (i == 0)
        {
            if (CurrentCash >= PlayerSelection.Players[CurrentPlayer].Price)
            {
                // The purchase is saved under the model's object name; PlayerSelection_Start reads
                // this key to clear Locked in later visits.
                PlayerPrefs.SetInt(PlayerSelection.Players[CurrentPlayer].Player.name.ToString(),1);
                CurrentCash = CurrentCash - PlayerSelection.Players[CurrentPlayer].Price;
                PlayerPrefs.SetInt("CurrentCash", CurrentCash);
                PlayerSelection.Players[CurrentPlayer].Locked = false;
                PlayerSelection_Start();
                // Stepping left then right returns to the same item and runs the free-item branch,
                // which enables Select and hides the purchase banner.
                PlayerSelection_Left();
                PlayerSelection_Right();
            }
            else
            {
                // Every model is hidden so the window is not drawn over a 3D model; closing
                // actions show the current one again.
                for (int i1 = 0; i1 <= PlayerSelection.Players.Length - 1; i1++)
                {
                    PlayerSelection.Players[i1].Player.SetActive(false);
                }
                PlayerSelection.Purchase_VideoWindow.SetActive(true);
                PlayerSelection.InputButtons.SetActive(false);
            }
        }
        else if (i == 1)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
                iscash = true;
                // The listener is set after Show; the grant waits for the completion result.
                showreward();
            }
            else
            {
                PlayerSelection.videonotavailable.SetActive(true);
                Invoke("waitforpopup", .7f);
            }
        }
        else if (i == 2)
        {
            PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);
            PlayerSelection.Purchase_VideoWindow.SetActive(false);
            PlayerSelection.InputButtons.SetActive(true);

        }
        else if (i == 3)
        {
            PlayerSelection.UnlockedPlayerWindow.SetActive(false);
            PlayerSelection.InputButtons.SetActive(true);
        }
    }
    public void PlayerSelection_Select()
    {
        Heyzap.HZInterstitialAd.Show();
        SceneManager.LoadScene(Application.loadedLevel + 1);

    }
    public void PlayerSelection_Back()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        SceneManager.LoadScene(Application.loadedLevel - 1);
    }
    /// <summary>
    /// Adds 0.008 to the bar fill and calls itself again every 0.01 s of scaled time, so about 125
    /// steps (roughly 1.25 s plus frame delays) bring the fill from 0 to 1. When it reads exactly
    /// 1, the held scene is allowed to activate.
    /// </summary>
    void MyLoading()
    {
        
        Loading.FillerImage.GetComponent<Image>().fillAmount = Loading.FillerImage.GetComponent<Image>().fillAmount + 0.008f;
        if (Loading.FillerImage.GetComponent<Image>().fillAmount == 1)
        {
            async.allowSceneActivation = true;

        }
        Invoke("MyLoading", 0.01f);

    }
    /// <summary>
    /// 0 pauses and opens the pause window; 1 leaves for scene 1; 2 resumes; 3 swaps the pause
    /// window for the settings window. Time stays stopped until a GamePlay_InputSettings choice
    /// resumes it.
    /// </summary>
    public void Gameplay_pause(int i)
    {
        if (i == 0)
        {


            StopTimeScale("Game Pause open");

            GamePlay.PauseWindow.SetActive(true);
        }
        else if (i == 1)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            SceneManager.LoadScene(1);
        }
        else if (i == 2)
        {
            Heyzap.HZInterstitialAd.Show();
            ResumeTimeScale("Game Pause open");

            GamePlay.PauseWindow.SetActive(false);
        }
        else if (i == 3)
        {
            Heyzap.HZInterstitialAd.Show();
            GamePlay.SettingWindow.SetActive(true);
            GamePlay.PauseWindow.SetActive(false);
        }
    }

    /// <summary>
    /// 1 shows the button controls, 3 shows the steering controls, 2 hides both; each choice is
    /// saved as CurrentInput. 4 only closes the window. Every choice resumes time.
    /// </summary>
    public void GamePlay_InputSettings(int i)
    {
        if (i == 1)
        {
            PlayerPrefs.SetInt("CurrentInput", 1);
            GamePlay.SteeringOr3d.SetActive(false);
            GamePlay.ButtonsOr2d.SetActive(true);
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
        else if (i == 2)
        {
            PlayerPrefs.SetInt("CurrentInput", 2);
            GamePlay.SteeringOr3d.SetActive(false);
            GamePlay.ButtonsOr2d.SetActive(false);
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
        else if (i == 3)
        {
            PlayerPrefs.SetInt("CurrentInput", 3);
            GamePlay.SteeringOr3d.SetActive(true);
            GamePlay.ButtonsOr2d.SetActive(false);
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
        else if (i == 4)
        {
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
    }
    /// <summary>
    /// 0 stops time, shows the win window, mutes this object's audio, adds 1000 cash and saves it;
    /// 1, 2 and 3 resume time before leaving the scene. The unlock only advances from the furthest
    /// level: with LockedLevel 2, winning level 2 makes it 3, while winning level 1 leaves it at 2.
    /// </summary>
    public void GamePlay_YouWin(int i)
    {
        if (i == 0)
        {

            StopTimeScale("You Win");
            GamePlay.YouWin.SetActive(true);
            GetComponent<AudioSource>().Pause();
            CurrentCash = CurrentCash + 1000;
            if (CurrentLevel >= PlayerPrefs.GetInt("LockedLevel"))
            {
                PlayerPrefs.SetInt("LockedLevel",PlayerPrefs.GetInt("LockedLevel")+ 1);
                Debug.Log("locked is now" + PlayerPrefs.GetInt("LockedLevel"));
                
            }
            PlayerPrefs.SetInt("CurrentCash", CurrentCash);
        }
        
        else if (i == 1)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            ResumeTimeScale("You Win");
            SceneManager.LoadScene(1);
        }
        else if (i == 2)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            ResumeTimeScale("You Win");
            SceneManager.LoadScene(Application.loadedLevel - 1);
        }
        else if (i == 3)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            ResumeTimeScale("You Win");
            Debug.Log("currentlevel" + CurrentLevel);
            // The next level number is kept in the static field, and the scene one build index
            // back is loaded.
            CurrentLevel = CurrentLevel + 1;
            SceneManager.LoadScene(Application.loadedLevel - 1);
        }
    }
    /// <summary>
    /// 0 pauses and offers a video while hiding the controls; 1 closes the offer and resumes. For
    /// 2, time is resumed before Invoke because the 3.2 s delay runs on scaled time and would never
    /// elapse at time scale 0; this also leaves the Dead animation time to play before the loss
    /// window.
    /// </summary>
    public void PowerDown(int i)
    {
        if (i == 0)
        {
            GamePlay.WatchVideo.SetActive(true);
            GamePlay.InputFolder.SetActive(false);
            StopTimeScale("Power Down");
        }
        else if (i == 1)
        {
            GamePlay.InputFolder.SetActive(true);
            GamePlay.WatchVideo.SetActive(false);
            ResumeTimeScale("Power Down");
        }
        else if (i == 2)
        {
            ResumeTimeScale("Power Down");
            GamePlay.WatchVideo.SetActive(false);
            GamePlay.Player.GetComponent<Animator>().SetBool("Dead", true);
            Invoke("dead", 3.2f);
        }
    }
    void dead()
    {
        GamePlay_YouLoss(0);
    }
    /// <summary>
    /// Of the loss handlers, only this one stops time; the busted, drown and game over windows
    /// leave the game running.
    /// </summary>
    public void GamePlay_YouLoss(int i)
    {
        StopTimeScale("YouLosss");
        GamePlay.YouLoss.SetActive(true);
        GetComponent<AudioSource>().Pause();
    }
    public void GamePlay_YouLoss_Busted(int i)
    {

        GamePlay.Busted.SetActive(true);
        GetComponent<AudioSource>().Pause();

    }
    public void GamePlay_YouLoss_Drown(int i)
    {

        GamePlay.YouDrown.SetActive(true);
        GetComponent<AudioSource>().Pause();
    }
    public void GamePlay_YouLoss_GameOver(int i)
    {

        GamePlay.GameOver.SetActive(true);
        GetComponent<AudioSource>().Pause();
    }
    /// <summary>
    /// 1 loads scene 1, 2 loads scene 2, and 3 steps one build index back; each first shows a
    /// rewarded ad if one is ready.
    /// </summary>
    public void GamePlay_lossinput(int i)
    {
        if (i == 1)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            SceneManager.LoadScene(1);
        }
        else if (i == 2)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            SceneManager.LoadScene(2);
        }
        else if (i == 3)
        {
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            SceneManager.LoadScene(Application.loadedLevel - 1);
        }

    }
    /// <summary>
    /// Closes the objective window that Start opened and restarts time, which Start stopped.
    /// </summary>
    public void Gameplay_Objective()
    {
        GamePlay.Objective.SetActive(false);
        ResumeTimeScale("Objective Window Close");
    }
    /// <summary>
    /// Shows only the helmet at index k and hides the rest. The choice stays in the static field;
    /// this method does not write it to PlayerPrefs.
    /// </summary>
    public void ChrachterSelection_Halmet(int k)
    {

        CurrentHalmet = k;
        for (int i = 0; i < ChrachterCustomize.Halmets.Length; i++)
        {
            if (i == k)
            {
                ChrachterCustomize.Halmets[i].Player.SetActive(true);

            }
            else
            {
                ChrachterCustomize.Halmets[i].Player.SetActive(false);
            }
        }
    }
    public void ChrachterSelection_Weapon(int k)
    {


        CurrentWeapon = k;
        for (int i = 0; i < ChrachterCustomize.Weapons.Length; i++)
        {
            if (i == k)
            {
                ChrachterCustomize.Weapons[i].Player.SetActive(true);

            }
            else
            {
                ChrachterCustomize.Weapons[i].Player.SetActive(false);
            }
        }
    }
    public void ChrachterSelection_Shield(int k)
    {


        CurrentShield = k;
        for (int i = 0; i < ChrachterCustomize.Shields.Length; i++)
        {
            if (i == k)
            {
                ChrachterCustomize.Shields[i].Player.SetActive(true);

            }
            else
            {
                ChrachterCustomize.Shields[i].Player.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the weapon and helmet at the static indices, which the main menu loads from
    /// PlayerPrefs and which default to 0.
    /// </summary>
    void CS_Start()
    {
        Debug.Log("My Halmet" + CurrentHalmet);
        ChrachterCustomize.Weapons[CurrentWeapon].Player.SetActive(true);
        ChrachterCustomize.Halmets[CurrentHalmet].Player.SetActive(true);
    }
}
