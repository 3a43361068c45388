#region Namespaces

using System;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

#endregion

/// <summary>
/// UI manager.
/// </summary>
public class UIManager : MonoBehaviour
{
    #region Inspector Variables

    [Header("GamePlay UI")]
    public Text gamePlayStepsCount;                 // Steps count text in GamePlay
    public Text gamePlayGoldCount;                  // Steps Gold text in GamePlay
    public Button gamePlayHintBtn;                  // Hint Button
    public GameObject gamePlayHintBtnGlow;          // Hint button glow
    public Button gamePlayHintBtnImage;             // Get Hint Button
    public Button gamePlayBackBtn;                  // Back button
    public Text gamePlayHintTextValue;              // Hint text value

    public Text currentLevelValue;                  // Text corresponding CurrentLevel
    public Text levelUpValue;                       // Text corresponding LevelUp

    public Image [] levelFillImages;                // LevelFill Images
    public Image levelFillImageEffect;              // LevelFillImageEffect

    [Header("Menu UI")]
    public Text menuTotalGold;                      // Gold Text in Menu page

    [Header("PreLevelFail UI")]
    public GameObject preLevelFailUseKeyBtn;        // Use key button in prelevel fail Page
    public GameObject preLevelFailUseShieldBtn;     // Use shield button in prelevel fail Page
    public Text preLevelFailTotalKeysValue;         // Total Keys corresponding Text in Pre LevelFAil Page
    public Text preLevelFailTotalShieldsValue;      // Total Shields corresponding Text in Pre LevelFAil Page

    [Header("Settings UI")]
    public GameObject tickMark;                     // Tick mark
    public GameObject soundOnGreen;                 // Sound green tick for On
    public GameObject soundOffGreen;                // Sound green tick for Off
    public GameObject vibrateTickMark;              // Vibratete Tick Mark
    public GameObject vibrateOnGreen;               // Vibrate green tick for On
    public GameObject vibrateOffGreen;              // Vibrate green tick for Off
    public GameObject[] settingsPageAllUI;          // Settings page all UI

    [Header("LevelFail UI")]
    public Text levelFailCurrentGoldText;           // Current gold text ingame
    public Button doubleRewardBtn;                  // 2x reward button
    public GameObject watchVideoRewardBtn;          // Watch video reward
    public GameObject restartBtn;                   // Restart
    public GameObject [] watchVideoRewardBtnTexts;  // Watch video reward texts

    internal int levelFailWatchVideoValue;          // For getting random watch video reward button string

    [Header("Pause UI")]
    public GameObject[] pausePageAllUI;             // Pause page all UI
    public GameObject pausePageFooter;              // Pause page footer

    [Header("Upgrade UI")]
    public Text upgradePageTotalGoldText;           // Upgrade Page total gold text

    [Header("Hint Material")]
    public Material hintMaterial;                   // Hint material for tutorial

    [Header("Character Unlock Page")]
    public Image charUnlockPageImage;               // Character image to show
    public Sprite[] cageUnlockCharactersAllImages;  // Character images array
    public GameObject [] cageCharacterNames;        // Cage character names array
    public GameObject [] cageCharacterPowers;       // Cage character powers array

    [Header("Popup's Timer Texts")]
    public Text firstFreeGiftTimerText;             // Timer text in FIrst free gift popup
    public Text charUnlockFreeGiftTimerText;        // Timer text in character unlock popup

    [Header("shop Page Buy Costs")]
    public Text [] buyTexts;                        // Buy costs
    public Text shopPageTotalGoldText;              // Total gold text in shop page
    public Text shopTotalKeysText;                  // Total keys text in shop page totalKeysText
    public Text shopTotalShieldText;                // Total Shield text in shop page

    [Header("GamePlay Shop Page")]
    public Text gamePlayShoPageKeysText;            // Gameplay shop page Keys text
    public Text gamePlayShoPageShieldText;          // Gameplay shop page shield text
    public Text gamePlayShoPageHintText;            // Gameplay shop page hint

    [Header("Unlock All Characters UI")]
    public Text unlockAllcharactersPageBuyText;     // UnlockAllCharcters Page Buy String

    [Header("Daily Bonus")]
    public GameObject[] allClaimButtons;            // All Cllaim buttons
    public Text totalGoldText;                      // Total Gold text
    public Text totalKeysText;                      // Total Keys text
    public Text totalShieldText;                    // Total Shield text

    DateTime presentTime;
    DateTime lastTime;

    int day;
    TimeSpan timedifference;
    public GameObject[] dayEffects;

    [Header("Tutorial Mode")]
    public GameObject tutorialObj;           // Tutorial Object

    [Header("All Themes")]
    public GameObject themeTempleSet_1;       // Temple Theme set - 1
    public GameObject themeTempleSet_1_Left;
    public GameObject themeTempleSet_1_Rigtht;
    public GameObject themeTempleSet_2;       // Temple Theme set - 2
    public GameObject themeWaterFallSet_1;    // Waterfall Theme set - 1
    public GameObject themeWaterFallSet_2;    // Waterfall Theme set - 2
    public GameObject themeWaterFallSet_1_Left;
    public GameObject themeWaterFallSet_1_Right;
    public GameObject themeForestSet_1;       // Forest Theme set - 1
    public GameObject themeForestSet_2;       // Forest Theme set - 2
    public GameObject themeForestSet_1_Left;
    public GameObject themeForestSet_1_Right;
    internal AllThemes currentTheme;          // For CurrentTheme

    [Header("Custom Toast")]
    public GameObject customToastPopup;         // Custom Toast popup
    public GameObject CustomToastImage;         // Custom Toast image
    public Text CustomToastText;                // Custom Toast Text

    [Header("Discount 50 %")]
    public Text discount_50_Off_OldPrice_Text;  // Old Price Text
    public Text discount_50_Off_NewPrice_Text;  // New Price Text

    [Header("Set Of 3")]
    public Text setOff_3_Price_Text;            // Set Of 3 Cost Text

    [Header("Set Of 1")]
    public Text setOff_1_Price_Text;            // Set Of 1 Cost Text

    [Header("Versus Mode UI")]
    public Text youStepsText;
    public Text cpuStepsText;

    [Header("Rate Share")]
    public Text rateDescription;
    public Text shareDescription;

    [Header("IAP Popups")]
    public Text keys10PackCost;
    public Text shields10PackCost;
    public Text hints10PackCost;
    public Text keysShieldsHintsPackCost;
    public Text subscriptionWeeklyCost;
    public Text subscriptionMonthlyCost;
    public Text subscriptionYearlyCost;
    public Text specialPackGoldCost;

    [Header("Need More Gold Popup")]
    public Text needMoreGoldCoinsText;

    [Header("Chat Box")]
    public TextMesh chatBoxText;

    [Header("Tutorial")]
    public GameObject arrowImage;
    public GameObject handImage;
    public Text [] tutorialTexts;

    #endregion

    #region Public Static Variables

    public static UIManager Instance;       // Instance

    #endregion

    #region Member Variables

    int tutorialStepValue;
    int currentThemeValue;
    Vector3 environmentLeftPos;
    Vector3 environmentRightPos;
    int currentLevelFillValue;
    Text currentGoldText;

    #endregion

    #region Private Static Variables

    internal Color hintColor_1 = new Color(1, 1, 1, 0.15f);   // For tutorial
    internal Color hintColor_2 = new Color(1, 1, 1, 0.30f);   // For tutorial

    Vector3 resetCamPos = new Vector3(0, 1, -15);                   // For cam position
    Vector3 restartBtnPosleft = new Vector3(-50, -265, 0);          // Restart Button position left
    Vector3 restartBtnPosCenter = new Vector3(0, -265, 0);          // Restart Button position Center
    Vector3 currentThemeSpawnPos = new Vector3(-75f, 22.311f, -5.35f);           // For Current theme spawn
    Vector3 resetThemesPos = new Vector3(0, 500, 0);                // Reset theme Pos
    Vector3 fillImageEffectPos = new Vector3(-190f, -20f, 0);       // For levelFillImageEffect pos

    bool showCustomToast = true;                                    // For custom toast

    #endregion

    #region Unity Methods

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake ()
    {
        Instance = this;                                            // Creating instance
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start ()
    {
        AllPagesOff ();                                             // Switching off all pages
        customToastPopup.SetActive (false);                         // Off custom toast
        CheckDailyBonus ();                                         // Check daily bonus

        AudioManager.Instance.menuAudioSource.Play ();              // Menu audio for start

        if (MyGameConstants.GetTotalHints () > 0)                   // Setting hints values
        {
            gamePlayHintTextValue.text = MyGameConstants.GetTotalHints ().ToString ();
        }
        else if (MyGameConstants.GetTotalHints () == 0)
        {
            gamePlayHintTextValue.text = "+";
        }

        gamePlayHintBtn.interactable = false;                       // Off Hint button
        gamePlayHintBtnImage.interactable = false;
        gamePlayHintBtnGlow.gameObject.transform.localScale = Vector3.zero;
        gamePlayHintBtn.transform.localScale = Vector3.one;

        if (tutorialObj.activeInHierarchy)                          // If active
        {
            tutorialObj.SetActive (false);                          // OFff tutorial object
        }

        if (PlayerPrefs.GetString ("FirstPlay") != "true")
        {
            PlayerPrefs.SetString ("FirstPlay", "true");
        }
    }

    /// <summary>
    /// Checks the daily bonus.
    /// </summary>
    void CheckDailyBonus ()
    {
        presentTime = DateTime.Now;

        if (!PlayerPrefs.HasKey ("DailyBonusCurrentTime"))
        {
            OpenDailyBonus ();
        }
        else
        {
            lastTime = Convert.ToDateTime (PlayerPrefs.GetString ("DailyBonusCurrentTime"));
            timedifference = presentTime.Subtract (lastTime);

            if (timedifference.Hours >= 24 || timedifference.Days >= 1)
            {
                OpenDailyBonus ();
            }
            else
            {
                MyGameConstants.MenuPage.SetActive (true);
                MyGameConstants.DailyBonusPopup.SetActive (false);
            }
        }
    }

    /// <summary>
    /// Opens the daily bonus.
    /// </summary>
    void OpenDailyBonus ()
    {
        MyGameConstants.dailyBonusOn = true;
        MyGameConstants.DailyBonusPopup.SetActive (true);

        MyGameConstants.MenuPage.SetActive (false);

        totalGoldText.text = MyGameConstants.GetTotalGold ().ToString ();
        totalKeysText.text = MyGameConstants.GetTotalKeys ().ToString ();
        totalShieldText.text = MyGameConstants.GetTotalShield ().ToString ();

        PlayerPrefs.SetString ("DailyBonusCurrentTime", DateTime.Now.ToString ());

        if (PlayerPrefs.HasKey ("DailyBonusCurrentDay"))
        {
            day = PlayerPrefs.GetInt ("DailyBonusCurrentDay") + 1;
            PlayerPrefs.SetInt ("DailyBonusCurrentDay", day);
        }
        else
        {
            day = 1;
            PlayerPrefs.SetInt ("DailyBonusCurrentDay", day);
        }

        DailyBonusClaimButtonHandler ();

        for (int i = 0; i < dayEffects.Length; i++)
        {
            dayEffects [i].SetActive (false);
        }
    }

    /// <summary>
    /// Dailies the bonus claim button handler.
    /// </summary>
    void DailyBonusClaimButtonHandler ()
    {
        for (int i = 0; i < allClaimButtons.Length; i++)
        {
            allClaimButtons [i].GetComponent <Button> ().interactable = false;
        }

        if (day >= 7)
        {
            day = 7;
        }

        switch (day)
        {
            case 1:

            allClaimButtons [0].GetComponent <Button> ().interactable = true;
            break;

            case 2:

            allClaimButtons [1].GetComponent <Button> ().interactable = true;
            break;

            case 3:

            allClaimButtons [2].GetComponent <Button> ().interactable = true;
            break;

            case 4:

            allClaimButtons [3].GetComponent <Button> ().interactable = true;
            break;

            case 5:

            allClaimButtons [4].GetComponent <Button> ().interactable = true;
            break;

            case 6:

            allClaimButtons [5].GetComponent <Button> ().interactable = true;
            break;

            case 7:

            allClaimButtons [6].GetComponent <Button> ().interactable = true;
            break;
        }
    }

    /// <summary>
    /// Dailies the bonus claim button clicked.
    /// </summary>
    /// <param name="day">Day.</param>
    public void DailyBonusClaimBtn_Click (int day)
    {
        allClaimButtons [day].GetComponent <Button> ().interactable = false;

        switch (day)
        {
            case 0:

            MyGameConstants.AddGold (500, false);
            ShowGoldAddingEffect (totalGoldText, 500);
            dayEffects [0].SetActive (true);
            break;

            case 1:

            MyGameConstants.AddGold (1000, false);
            ShowGoldAddingEffect (totalGoldText, 1000);
            dayEffects [1].SetActive (true);
            break;

            case 2:

            MyGameConstants.AddGold (1500, false);
            ShowGoldAddingEffect (totalGoldText, 1500);
            dayEffects [2].SetActive (true);
            break;

            case 3:

            MyGameConstants.AddGold (2000, false);
            ShowGoldAddingEffect (totalGoldText, 2000);
            dayEffects [3].SetActive (true);
            break;

            case 4:

            MyGameConstants.AddGold (2500, false);
            ShowGoldAddingEffect (totalGoldText, 2500);
            dayEffects [4].SetActive (true);
            break;

            case 5:

            MyGameConstants.AddGold (3000, false);
            ShowGoldAddingEffect (totalGoldText, 3000);
            dayEffects [5].SetActive (true);
            break;

            case 6:

            MyGameConstants.AddGold (3500, false);
            MyGameConstants.AddKeys (1, false);
            MyGameConstants.AddShield (1, false);
            ShowGoldAddingEffect (totalGoldText, 3500);
            dayEffects [6].SetActive (true);
            break;
        }

        Invoke ("ShowMenuDelay", 1.75f);
    }

    /// <summary>
    /// Showing menu page with delay.
    /// </summary>
    void ShowMenuDelay ()
    {
        MyGameConstants.DailyBonusPopup.SetActive (false);
        MyGameConstants.MenuPage.SetActive (true);

        if (!PlayerPrefs.HasKey ("IntroCompleted"))
        {
            MyGameConstants.introPopup.SetActive (true);
            PlayerPrefs.SetString ("IntroCompleted", "true");
        }
        else
        {
            ShowCustomToastMessage ("Daily Bonus Added Successfully!");         // SHowing custom toast message
        }

        MyGameConstants.dailyBonusOn = false;                       // Daily bonus off
    }

    /// <summary>
    /// Alls the pages off.
    /// </summary>
    public void AllPagesOff ()
    {
        MyGameConstants.MenuPage.SetActive (false);
        MyGameConstants.GamePlayPage.SetActive (false);
        MyGameConstants.UpgradePage.SetActive (false);
        MyGameConstants.PreLevelFailPage.SetActive (false);
        MyGameConstants.LevelFailPage.SetActive (false);
        MyGameConstants.GamePlayshopPage.SetActive (false);
        MyGameConstants.GamePlayUnlockingCharacterPage.SetActive (false);
        MyGameConstants.GamePlayGiftBoxPage.SetActive (false);
        MyGameConstants.SettingsPage.SetActive (false);
        MyGameConstants.PausePage.SetActive (false);
        MyGameConstants.FirstFreeGiftPopup.SetActive (false);
        MyGameConstants.CharUnlockFreeGiftPopup.SetActive (false);
        MyGameConstants.FirstFreeGiftRewardPopup.SetActive (false);
        MyGameConstants.CharUnlockFreeGiftRewardPopup.SetActive (false);
        MyGameConstants.HowToPlayPopup.SetActive (false);
        MyGameConstants.ShopPage.SetActive (false);
        MyGameConstants.UnlockAllCharactersPopup.SetActive (false);
        MyGameConstants.ResetCheckPointPopup.SetActive (false);
        MyGameConstants.SpinWheelPage.SetActive (false);
        MyGameConstants.ChangeLangugagePage.SetActive (false);
        MyGameConstants.AchievementsPage.SetActive (false);
        MyGameConstants.Discount_50_PopUp.SetActive (false);
        MyGameConstants.SetOff_3_PopUp.SetActive (false);
        MyGameConstants.SetOff_1_PopUp.SetActive (false);
        MyGameConstants.VersusModePage.SetActive (false);
        MyGameConstants.VersusModeResultsPage.SetActive (false);
        MyGameConstants.VersusModeEntryPage.SetActive (false);
        MyGameConstants.VersusModeLockedPage.SetActive (false);
        MyGameConstants.VersusModeExitPage.SetActive (false);
        MyGameConstants.ratePopup.SetActive (false);
        MyGameConstants.sharePopup.SetActive (false);
        MyGameConstants.keys10Pack.SetActive (false);
        MyGameConstants.shields10Pack.SetActive (false);
        MyGameConstants.hints10Pack.SetActive (false);
        MyGameConstants.keysshieldsHintsPack.SetActive (false);
        MyGameConstants.subscriptionPopup.SetActive (false);
        MyGameConstants.needMoreGoldPopup.SetActive (false);
        MyGameConstants.introPopup.SetActive (false);
        MyGameConstants.multiplayerInfoPopup.SetActive (false);
        MyGameConstants.multiplayerUnlockedInfoPopup.SetActive (false);
        MyGameConstants.cameraTutorial.SetActive (false);
        MyGameConstants.specialPackOfGold.SetActive (false);
    }

    /// <summary>
    /// LevelFail Restart Click.
    /// </summary>
    public void LevelFail_Restart_Click ()
    {
        GamePlayManagerScript.Instance.gameStatus = GameStatus.Menu;                    // Making it is menu

        GamePlayManagerScript.Instance.ResetAllThemes ();                               // Destroying themes
        GamePlayManagerScript.Instance.CreateThemes ();                                 // Creating first themes

        GamePlayManagerScript.Instance.mainCamera.SetActive (true);                     // Activating main camera
        GamePlayManagerScript.Instance.mainCamera.transform.position = GamePlayManagerScript.Instance.currentPlayer.transform.position;

        ResetCameraPositions ();                                                        // Deault cam positions

        MyGameConstants.canShowSubscription = false;                                    // Non Level SUbscription off
        MyGameConstants.LevelFailPage.SetActive (false);                                // Off level fail page
        MyGameConstants.MenuPage.SetActive (true);                                      // ON menu page

        MyGameConstants.showingMenuCount++;                                             // Increasing Menu count

        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio
        AudioManager.Instance.menuAudioSource.Play ();                                  // Menu audio start

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView ();                        // Hide mini banner view AdmobHandler
        }

        ChangeEnvironment ();                                                           // Changing environment

        if (IsInvoking ("ShowUnlockAllPage"))   // If invoking with this function
        {
            CancelInvoke ("ShowUnlockAllPage"); // Cancel invoking
        }

        if (IsInvoking ("ShowRatePopup"))   // If invoking with this function
        {
            CancelInvoke ("ShowRatePopup"); // Cancel invoking
        }

        if (IsInvoking ("ShowSharePopup"))   // If invoking with this function
        {
            CancelInvoke ("ShowSharePopup"); // Cancel invoking
        }

        CheckMenuIAPPopups (MyGameConstants.showingMenuCount);      // Checking menu popups
    }

    /// <summary>
    /// LevelFail Upgrade Click.
    /// </summary>
    public void LevelFail_Uprade_Click ()
    {
        MyGameConstants.LevelFailPage.SetActive (false);                                // Level Fail Page false
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);                    // MainCam false
        MyGameConstants.UpgradePage.SetActive (true);                                   // UpgradePage true
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView ();    // Hide mini banner view AdmobHandler
        }
    }

    /// <summary>
    /// Level fail rate button click.
    /// </summary>
    public void LevelFail_Rate_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();            // Button click audio
        MyGameConstants.RateGameClick ();                           // Rate the game
    }

    /// <summary>
    /// Level Fail 2x Click.
    /// </summary>
    public void LevelFail_2X_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.ShowRewardedVideoAd (0, RewardType_CaltaVo.DoubleReward);
        }
    }

    /// <summary>
    /// Level Fail 2x Success.
    /// </summary>
    public void LevelFail_2X_Success ()
    {
        doubleRewardBtn.interactable = false;
        levelFailCurrentGoldText.text = (MyGameConstants.currentGoldEarned * 2).ToString ();
        MyGameConstants.AddGold (MyGameConstants.currentGoldEarned, false);             // Adding gold
    }

    /// <summary>
    /// Twitter Share Click.
    /// </summary>
    public void LevelFail_TwitterShare_Click ()
    {
        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.TWITTER);             // Native sharing
        }
    }

    /// <summary>
    /// Insta Share Click.
    /// </summary>
    public void LevelFail_InstaShare_Click ()
    {
        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.INSTAGRAM);           // Native sharing
        }
    }

    /// <summary>
    /// Watch Video Reward Button Clicked.
    /// </summary>
    public void LevelFail_WatchVideoReward_Click ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.ShowRewardedVideoAd (0, RewardType_CaltaVo.WatchVideoReward);
        }
    }

    /// <summary>
    /// Watch video reward on success.
    /// </summary>
    public void LevelFail_WatchVideoReward_Success ()
    {
        watchVideoRewardBtn.SetActive (false);
        restartBtn.transform.localPosition = restartBtnPosCenter;

        if (levelFailWatchVideoValue == 0)
        {
            MyGameConstants.AddKeys (1, true);
        }
        else if (levelFailWatchVideoValue == 1)
        {
            MyGameConstants.AddShield (1, true);
        }
        else if (levelFailWatchVideoValue == 2)
        {
            MyGameConstants.AddHint (1, true);
        }
    }

    /// <summary>
    /// Level Fail Store Click.
    /// </summary>
    public void LevelFail_Store_Click ()
    {
        MyGameConstants.reachedShopPage++;

        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio
        MyGameConstants.inLevelFailPage = true;                                         // In LevelFail Page

        MyGameConstants.LevelFailPage.SetActive (false);                                // Level Fail Page false
        MyGameConstants.ShopPage.SetActive (true);                                      // ShopPage true

        UpdateAllValues ();                                                             // Update all shop page values
        AllBuyCosts ();                                                                 // Setting all buy cost texts

        CheckShopPageIAP (MyGameConstants.reachedShopPage);                             // Check Shop Page IAP

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("LevelFail_Store_Button");           // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Tap to play Click.
    /// </summary>
    public void Menu_TapToPlay_Click ()
    {
        MyGameConstants.inVersusMode = false;                               // Versus Mode off

        MyGameConstants.canShowSubscription = true;                         // Level Subscription on

        if (GamePlayManagerScript.Instance)     // If present
        {
            GamePlayManagerScript.Instance.StartGame ();                    // Start the Game
        }

        if (!GameDataHandler.Instance.GameData.TutorialCompleted)   // If tutorial not completed
        {
            tutorialObj.SetActive (true);                           // Set Active tutorialObj
            TutorialChangeTileColor1 ();                            // Hint changing method

            Invoke ("OffTutorialObj", 5f);                          // OFf tutorialObj
        }

        currentLevelValue.text = GameDataHandler.Instance.GameData.CurrentLevel.ToString ();     // Setting current level number value
        levelUpValue.text = (GameDataHandler.Instance.GameData.CurrentLevel + 1).ToString ();    // Setting next level number value

        // Setting fill Images
        for (int i = 0; i < levelFillImages.Length; i++)
        {
            if (i < PlayerPrefs.GetInt ("LevelFillImageValue"))
            {
                levelFillImages [i].transform.localScale = Vector3.one;
            }
            else
            {
                levelFillImages [i].transform.localScale = Vector3.zero;
            }
        }

        // If Some pieces of characters are unlocked, then show gold tiles in path
        if (GameDataHandler.Instance.GameData.CheckPointsCrossed == 1 ||
            GameDataHandler.Instance.GameData.CheckPointsCrossed == 3 ||
            GameDataHandler.Instance.GameData.CheckPointsCrossed == 5 ||
            GameDataHandler.Instance.GameData.CheckPointsCrossed == 7 ||
            GameDataHandler.Instance.GameData.CheckPointsCrossed == 9)
        {
            if (MyGameConstants.themeType != ThemeType.BasicTheme)
            {
                ThemeController.Instance.StartCoroutine (ThemeController.Instance.ShowGoldTilesOnPath (0.02f));
            }
        }

        CheckTutorial ();                                                       // Check Camera turtorial

        if (MyGameConstants.GetTotalHints () > 0)       // Total hints is greater than 0
        {
            gamePlayHintTextValue.text = MyGameConstants.GetTotalHints ().ToString ();      // Updating hint text
        }

        CancelIAPPopups ();                             // Cancelling level fail popups
        
        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Play_Button");              // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Cancels the IAP popups.
    /// </summary>
    void CancelIAPPopups ()
    {
        if (IsInvoking ("ShowSubscriptionPopup"))
        {
            CancelInvoke ("ShowSubscriptionPopup");
        }
        else if (IsInvoking ("ShowKeys10Pack"))
        {
            CancelInvoke ("ShowKeys10Pack");
        }
        else if (IsInvoking ("ShowShields10Pack"))
        {
            CancelInvoke ("ShowShields10Pack");
        }
        else if (IsInvoking ("ShowHints10Pack"))
        {
            CancelInvoke ("ShowHints10Pack");
        }
        else if (IsInvoking ("ShowKeysShieldsHintsPack"))
        {
            CancelInvoke ("ShowKeysShieldsHintsPack");
        }
    }

    /// <summary>
    /// Play Tutorial.
    /// </summary>
    void CheckTutorial ()
    {
        if (PlayerPrefs.GetString ("CameraTutorial") != "true")
        {
            MyGameConstants.inTutorial = true;
            MyGameConstants.cameraTutorial.SetActive (true);
            tutorialStepValue = 1;

            for (int i = 0; i < tutorialTexts.Length; i++)
            {
                tutorialTexts [i].transform.localScale = Vector3.zero;
            }

            tutorialTexts [0].transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Tap to Continue Button Click.
    /// </summary>
    public void TutorialTapToContinue_Click ()
    {
        if (tutorialStepValue == 1)
        {
            arrowImage.SetActive (false);
            handImage.SetActive (false);
            tutorialTexts [0].transform.localScale = Vector3.zero;
            tutorialTexts [1].transform.localScale = Vector3.one;
            tutorialStepValue = 2;
        }
        else if (tutorialStepValue == 2)
        {
            tutorialTexts [1].transform.localScale = Vector3.zero;
            tutorialTexts [2].transform.localScale = Vector3.one;
            tutorialStepValue = 3;
        }
        else if (tutorialStepValue == 3)
        {
            tutorialTexts [2].transform.localScale = Vector3.zero;
            tutorialTexts [3].transform.localScale = Vector3.one;
            tutorialStepValue = 4;
        }
        else if (tutorialStepValue == 4)
        {
            tutorialTexts [3].transform.localScale = Vector3.zero;
            tutorialTexts [4].transform.localScale = Vector3.one;
            tutorialStepValue = 5;
        }
        else if (tutorialStepValue == 5)
        {
            OffCameraTutorial ();
        }
    }

    /// <summary>
    /// Off Camera Tutorial.
    /// </summary>
    void OffCameraTutorial ()
    {
        MyGameConstants.inTutorial = false;
        MyGameConstants.cameraTutorial.SetActive (false);
        PlayerPrefs.SetString ("CameraTutorial", "true");
    }

    /// <summary>
    /// OFf the tutorial object.
    /// </summary>
    void OffTutorialObj ()
    {
        tutorialObj.SetActive (false);
        GameDataHandler.Instance.GameData.TutorialCompleted = true;
        CancelInvoke ("TutorialChangeTileColor1");
        CancelInvoke ("TutorialChangeTileColor2");
    }

    /// <summary>
    /// Upgrade Button Clicked.
    /// </summary>
    public void Menu_UpgradeBtn_Click ()
    {
        MyGameConstants.upgradeOpenedCount++;                                           // Incresing upgrade count

        AllPagesOff ();                                                                 // AllPage off  
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);                    // MainCam false
        MyGameConstants.UpgradePage.SetActive (true);                                   // Upgrade Page true
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Upgrade_Button");    // Report setLog event to analytics
        }
    }

    /// <summary>
    /// FacebookShare Button Clicked.
    /// </summary>
    public void Menu_FacebookShareBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.FACEBOOK);            // Native sharing
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Facebook_Share_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// InstaShare Button Clicked.
    /// </summary>
    public void Menu_InstaShareBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.INSTAGRAM);           // Native sharing
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Instagram_Share_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Settings Button Clicked.
    /// </summary>
    public void Menu_SettingsBtn_Click ()
    {
        MyGameConstants.MenuPage.SetActive (false);                                     // Menu Page false
        SettingsPageOpen ();                                                            // Open Settings Page
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Settings_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Googleplay Leaderboards Button Clicked.
    /// </summary>
    public void Menu_LeaderboardsBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.ShowLeaderboard ();                         // Show leaderboard with PluginManger
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Leaderboards_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Googleplay Achievements Button Clicked.
    /// </summary>
    public void Menu_AchievementsBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.ShowAcheivments ();                        // Show achievements with PluginManger
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Achievements_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Shop Button Clicked.
    /// </summary>
    public void Menu_ShopBtn_Click ()
    {
        MyGameConstants.reachedShopPage++;

        AudioManager.Instance.buttonAudioSource.Play ();                        // Button click audio
        MyGameConstants.MenuPage.SetActive (false);                             // Menu Page false
        MyGameConstants.ShopPage.SetActive (true);                              // Shop Page true

        UpdateAllValues ();                                                     // Update all shop page values
        AllBuyCosts ();                                                         // Setting all buy cost texts

        CheckShopPageIAP (MyGameConstants.reachedShopPage);                     // Check Shop Page IAP

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Shop_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Level Cards Button Clicked.
    /// </summary>
    public void Menu_CardsBtn_Click ()
    {
        MyGameConstants.MenuPage.SetActive (false);                                 // Menu Page false
        MyGameConstants.AchievementsPage.SetActive (true);                          // Achievements Page true

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Cards_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Common Native Share Button Clicked.
    /// </summary>
    public void Menu_NativeShare_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.COMMON);              // Native sharing
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Native_Share_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// More Games Button Clicked.
    /// </summary>
    public void Menu_MoreGamesBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio
        MyGameConstants.MoreGamesClick ();                                              // Open more games page
    }

    /// <summary>
    /// Updating all values.
    /// </summary>
    public void UpdateAllValues ()
    {
        shopPageTotalGoldText.text = MyGameConstants.GetTotalGold ().ToString ();
        shopTotalKeysText.text = MyGameConstants.GetTotalKeys ().ToString ();
        shopTotalShieldText.text = MyGameConstants.GetTotalShield ().ToString ();
    }

    /// <summary>
    /// OPening Spin Wheel Page.
    /// </summary>
    public void Menu_SpinWheelBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();    // Button Click Audio
        MyGameConstants.MenuPage.SetActive (false);         // Off menu Page
        MyGameConstants.SpinWheelPage.SetActive (true);     // On SpinWheel Page

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_SpinWheel_Button");     // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Changing Language Page.
    /// </summary>
    public void Menu_ChangeLangugage_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();    // Button Click Audio
        MyGameConstants.MenuPage.SetActive (false);         // Off menu Page
        MyGameConstants.ChangeLangugagePage.SetActive (true);     // On ChangeLanguagePage

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_LanguageChange_Button");     // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Versus Mode Button Clicked.
    /// </summary>
    public void Menu_VersusModeBtn_Click ()
    {
        MyGameConstants.MenuPage.SetActive (false);                 // Off Menu Page

        if (GameDataHandler.Instance.GameData.CheckPointsCrossed >= 2)  // Checkpoints should be 2 or greater
        {
            MyGameConstants.VersusModeEntryPage.SetActive (true);   // On Versus Mode Entry Page
        }
        else
        {
            MyGameConstants.VersusModeLockedPage.SetActive (true);  // On Versus Mode Locked Page
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Menu_Versus_Mode_Button");     // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Versus Mode Results Restart Button Clicked.
    /// </summary>
    public void VersusMode_Results_RestartBtn_Click ()
    {
        GamePlayManagerScript.Instance.gameStatus = GameStatus.Menu;                    // Making it is menu

        GamePlayManagerScript.Instance.ResetAllThemes ();                               // Destroying themes
        GamePlayManagerScript.Instance.CreateThemes ();                                 // Creating first themes

        GamePlayManagerScript.Instance.mainCamera.transform.position = GamePlayManagerScript.Instance.currentPlayer.transform.position;

        ResetCameraPositions ();                                                        // Deault cam positions

        GamePlayManagerScript.Instance.DestroyOpponentPlayer ();                        // Destroying opponent player

        MyGameConstants.canShowSubscription = false;                                    // Non Level SUbscription off
        MyGameConstants.VersusModeResultsPage.SetActive (false);                        // Off versus mode results page
        MyGameConstants.MenuPage.SetActive (true);                                      // ON menu page

        MyGameConstants.showingMenuCount++;                                             // Increasing Menu count

        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio
        AudioManager.Instance.menuAudioSource.Play ();                                  // Menu audio start

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView ();                        // Hide mini banner view AdmobHandler
        }

        ChangeEnvironment ();                                                           // Changing environment

        CheckMenuIAPPopups (MyGameConstants.showingMenuCount);          // Checking menu popups
    }

    /// <summary>
    /// Versus Mode Uprade Click.
    /// </summary>
    public void VersusMode_Uprade_Click ()
    {
        MyGameConstants.VersusModeResultsPage.SetActive (false);                                // Versus Mode Results Page false
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);                            // MainCam false
        MyGameConstants.UpgradePage.SetActive (true);                                           // UpgradePage true
        AudioManager.Instance.buttonAudioSource.Play ();                                        // Button click audio

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView ();        // Hide mini banner view AdmobHandler
        }
    }

    /// <summary>
    /// Versus Mode rate button click.
    /// </summary>
    public void VersusMode_Rate_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();            // Button click audio
        MyGameConstants.RateGameClick ();                           // Rate the game
    }

    /// <summary>
    /// Versus Mode Twitter Share Click.
    /// </summary>
    public void VersusMode_TwitterShare_Click ()
    {
        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.TWITTER);             // Native sharing
        }
    }

    /// <summary>
    /// Versus Mode Insta Share Click.
    /// </summary>
    public void VersusMode_InstaShare_Click ()
    {
        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.INSTAGRAM);           // Native sharing
        }
    }

    /// <summary>
    /// Versus Mode Results Store Click.
    /// </summary>
    public void VersusMode_Results_Store_Click ()
    {
        MyGameConstants.reachedShopPage++;

        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio
        MyGameConstants.inVersusModeLevelFailPage = true;                               // In Versus Model LevelFail Page

        MyGameConstants.VersusModeResultsPage.SetActive (false);                        // Versus Mode Results Page false
        MyGameConstants.ShopPage.SetActive (true);                                      // ShopPage

        UpdateAllValues ();                                                             // Update all shop page values
        AllBuyCosts ();                                                                 // Setting all buy cost texts

        CheckShopPageIAP (MyGameConstants.reachedShopPage);                             // Check Shop Page IAP

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("VersusMode_Results_Store_Button");           // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Versus Mode BackBtn Clicked.
    /// </summary>
    public void VersusMode_BackBtn_Click ()
    {
        MyGameConstants.VersusModePage.SetActive (false);                       // Off Versus Mode Page
        MyGameConstants.VersusModeExitPage.SetActive (true);                    // Versus Mode Exit Page

        GamePlayManagerScript.Instance.gameStatus = GameStatus.VersusModeExitPage;            // VersusMode ExitPage Game Status
    }

    /// <summary>
    /// Versus Mode Exit Page Exit Button Clicked.
    /// </summary>
    public void VersusMode_ExitPage_ExitBtn_Click ()
    {
        GamePlayManagerScript.Instance.startAIMode = false;                     // Dont start AI Mode
        GamePlayManagerScript.Instance.gameStatus = GameStatus.Menu;            // Game Status

        GamePlayManagerScript.Instance.ResetAllThemes ();                       // Destroying themes
        GamePlayManagerScript.Instance.CreateThemes ();                         // Creating first themes

        GamePlayManagerScript.Instance.mainCamera.transform.position = GamePlayManagerScript.Instance.currentPlayer.transform.position;

        ResetCameraPositions ();                                                // Deault cam positions
        MyGameConstants.VersusModeExitPage.SetActive (false);                   // Off Versus Mode Exit Page
        MyGameConstants.MenuPage.SetActive (true);                              // On Menu Page

        AudioManager.Instance.gamePlayAudioSource.Stop ();                      // STop Game Play audio
        AudioManager.Instance.menuAudioSource.Play ();                          // Start Menu Audio

        GamePlayManagerScript.Instance.DestroyOpponentPlayer ();                // Destroying opponent

        if (GamePlayManagerScript.Instance.playerChar.GetComponent <PlayerController> ().IsInvoking ("CallIdleAnim"))
        {
            GamePlayManagerScript.Instance.playerChar.GetComponent <PlayerController> ().CancelInvoke ("CallIdleAnim");
        }

        ChangeEnvironment ();                                                  // Changing environment

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView ();                // Hide mini banner view AdmobHandler
        }
    }

    /// <summary>
    /// Versus Mode Exit Page Close Button Clicked.
    /// </summary>
    public void VersusMode_ExitPage_Close_Click ()
    {
        MyGameConstants.VersusModeExitPage.SetActive (false);                   // Off Versus Mode Exit Page
        MyGameConstants.VersusModePage.SetActive (true);                        // Open Versus Mode Page

        GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;        // Game Play Status
    }

    /// <summary>
    /// GamePlayShopPage Back Button Click.
    /// </summary>
    public void ShopPageBackBtn_Click ()
    {
        MyGameConstants.ShopPage.SetActive (false);                                 // ShopPage false

        if (MyGameConstants.inLevelFailPage)                                        // If in level fail page
        {
            MyGameConstants.inLevelFailPage = false;                                // In level fail page false
            MyGameConstants.LevelFailPage.SetActive (true);                         // Setting level fail page true
        }
        else if (MyGameConstants.inVersusModeLevelFailPage)                         // If in versus mode level fail page
        {
            MyGameConstants.inVersusModeLevelFailPage = false;                      // In VersusMode level fail page false
            MyGameConstants.VersusModeResultsPage.SetActive (true);                 // Setting VersusMode level fail page true
        }
        else if (!MyGameConstants.inUpgradePage)                                    // If not in Upgrade Page
        {
            MyGameConstants.MenuPage.SetActive (true);                              // Setting menu active true
        }
        else                                                                        // If in upgrade page
        {
            GamePlayManagerScript.Instance.mainCamera.SetActive (false);            // MainCam false
            MyGameConstants.UpgradePage.SetActive (true);                           // Upgrade Page true
            upgradePageTotalGoldText.text = MyGameConstants.GetTotalGold ().ToString ();    // Update total gold
        }

        if (IsInvoking ("ShowShoPageSpecialPack"))
        {
            CancelInvoke ("ShowShoPageSpecialPack");
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_Back_Button");     // Report setLog event to analytics
        }
    }

    /// <summary>
    /// All Buy Costs.
    /// </summary>
    public void AllBuyCosts ()
    {
        for (int i = 0; i < buyTexts.Length; i++)
        {
            if (i == 8)
            {
                PluginManager.Instance.SetProductText (i + 2, buyTexts [i], PluginManager.InAppPriceType.Normal);
            }
            else
            {
                PluginManager.Instance.SetProductText (i, buyTexts [i], PluginManager.InAppPriceType.Normal);
            }
        }
    }

    /// <summary>
    /// Shop Page Buy Buttons Click.
    /// </summary>
    /// <param name="index">Index.</param>
    public void ShopBuy_Click (int index)
    {
        switch (index)
        {
            case 0:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (0, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_PackOfGold_Buy_Button");
            }
            break;

            case 1:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (1, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_BoxOfGold_Buy_Button");
            }
            break;

            case 2:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (2, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_ChestOfGold_Buy_Button");
            }
            break;

            case 3:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (3, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_PackOf3Keys_Buy_Button");
            }
            break;

            case 4:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (4, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_PackOf3Shields_Buy_Button");
            }
            break;

            case 5:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (5, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_PackOf3Shields&3Keys_Buy_Button");
            }
            break;

            case 6:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (6, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_RemoveAds_Buy_Button");
            }
            break;

            case 7:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (7, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_UnlockAllCharacters_Buy_Button");
            }
            break;

            case 8:

            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.PurchaseProduct (10, PluginManager.InAppPriceType.Normal);
            }

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Shop_Page_PackOf3Hints_Buy_Button");
            }
            break;
        }
    }

    /// <summary>
    /// Pre LevelFail Use Keys Button Click.
    /// </summary>
    public void PreLevelFailUseKeysBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();          // Audio

        if (GameDataHandler.Instance.GameData.TotalKeys >= 1)     // If totalKeys >= 1
        {
            GameDataHandler.Instance.GameData.TotalKeys--;        // decrease total key by 1

            MyGameConstants.PreLevelFailPage.SetActive (false);   // Off PreLevelFail Page

            GamePlayManagerScript.Instance.ResumeGame ();         // Resume game

        }
        else                                                      // If it's 0
        {
            MyGameConstants.PreLevelFailPage.SetActive (false);   // Off PreLevelFail Page
            MyGameConstants.GamePlayshopPage.SetActive (true);    // ON GamePlayshopPage
            AudioManager.Instance.preLevelFailAudioSource.Stop ();  // Stopping prelevel fail audio
            
            // Settings all buy text values
            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.SetProductText (3, gamePlayShoPageKeysText, PluginManager.InAppPriceType.Normal);
                PluginManager.Instance.SetProductText (4, gamePlayShoPageShieldText, PluginManager.InAppPriceType.Normal);
                PluginManager.Instance.SetProductText (10, gamePlayShoPageHintText, PluginManager.InAppPriceType.Normal);
            }

            ShowCustomToastMessage ("Not Having Enough Keys");

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_GamePlayArea_Shop_Page");  // Report setLog event to analytics
            }
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("PreLevelFail_Page_UseKey_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Pre LevelFail Use Shields Button Click.
    /// </summary>
    public void PreLevelFailUseShieldsBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();          // Audio

        if (GameDataHandler.Instance.GameData.TotalShields >= 1)  // If totalShields >= 1
        {
            GameDataHandler.Instance.GameData.TotalShields--;     // decrease total Shields by 1

            MyGameConstants.PreLevelFailPage.SetActive (false);   // Off PreLevelFail Page

            GamePlayManagerScript.Instance.ResumeGame ();         // Resume game

        }
        else                                                      // If it's 0
        {
            MyGameConstants.PreLevelFailPage.SetActive (false);   // Off PreLevelFail Page
            MyGameConstants.GamePlayshopPage.SetActive (true);    // ON GamePlayshopPage
            AudioManager.Instance.preLevelFailAudioSource.Stop ();  // Stopping prelevel fail audio
            
            // Settings all buy text values
            if (PluginManager.Instance)     // If present
            {
                PluginManager.Instance.SetProductText (3, gamePlayShoPageKeysText, PluginManager.InAppPriceType.Normal);
                PluginManager.Instance.SetProductText (4, gamePlayShoPageShieldText, PluginManager.InAppPriceType.Normal);
                PluginManager.Instance.SetProductText (10, gamePlayShoPageHintText, PluginManager.InAppPriceType.Normal);
            }

            ShowCustomToastMessage ("Not Having Enough Shields");

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_GamePlayArea_Shop_Page");  // Report setLog event to analytics
            }
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("PreLevelFail_Page_UseShield_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Pre LevelFail Video Button Click.
    /// </summary>
    public void PreLevelFail_Video_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.ShowRewardedVideoAd (0, RewardType_CaltaVo.Revive);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("PreLevelFail_Page_Video_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// PreLevel Video Success.
    /// </summary>
    public void PreLevelVideoSuccess ()
    {
        MyGameConstants.PreLevelFailPage.SetActive (false);         // Off prelevel fail page
        GamePlayManagerScript.Instance.ResumeGame ();               // Resume game
    }

    /// <summary>
    /// PreLevelFailCloseBtn Click.
    /// </summary>
    public void PreLevelFailClose_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        MyGameConstants.PreLevelFailPage.SetActive (false);                             // PreLevelFail Page false

        if (!MyGameConstants.inVersusMode)                                              // If not versus mode
        {
            ShowLevelFailPage ();                                                       // Show levelfail page
        }
        else                                                                            // If it's versus mode
        {
            ShowVersusModeResultsPage ();                                               // Show versus mode results page
        }

        AudioManager.Instance.preLevelFailAudioSource.Stop ();                          // STop prelevel fail audio
        AudioManager.Instance.failAudioSource.Play ();                                  // Play fail audio

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.ShowMiniBannerView ();                        // Show mini banner view AdmobHandler
        }

        if (PluginManager.Instance && (PlayerPrefs.GetInt ("LevelFailCount") > 5))      // if present
        {
            PluginManager.Instance.ShowLevelFailedInterstitialAd ();
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("PreLevelFail_Page_Close_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// SHowing LevelFailPage.
    /// </summary>
    public void ShowLevelFailPage ()
    {
        GamePlayManagerScript.Instance.gameStatus = GameStatus.LevelFail;               // Level fail game status
        MyGameConstants.AddGold (MyGameConstants.currentGoldEarned, false);             // The run's gold, credited once
        MyGameConstants.LevelFailPage.SetActive (true);                                 // LevelFail Page  true

        PlayerPrefs.SetInt ("LevelFailCount", (PlayerPrefs.GetInt ("LevelFailCount") + 1));

        // Determining whether to show unlock All Page
        PlayerPrefs.SetInt ("LevelfailPageReachedCount", (PlayerPrefs.GetInt ("LevelfailPageReachedCount") + 1));
        CheckRateShare (PlayerPrefs.GetInt ("LevelfailPageReachedCount"));

        if ((PlayerPrefs.GetInt ("LevelfailPageReachedCount") % 5 == 0) && !GameDataHandler.Instance.GameData.AllCharactersUnlocked && !MyGameConstants.showingRateShare)
        {
            MyGameConstants.showingUnlockAll = true;
            Invoke ("ShowUnlockAllPage", 2.5f);
        }

        ShowWatchVideoRewardButton ();                                                  // Check watch video reward button

        CheckLevelFailIAPPopups (PlayerPrefs.GetInt ("LevelfailPageReachedCount"));

        if (!doubleRewardBtn.interactable)
        {
            doubleRewardBtn.interactable = true;
        }

        if (IsInvoking ("HintsButtonOff"))
        {
            CancelInvoke ("HintsButtonOff");
        }

        // If fail is due to Earthquake, reset theme bricks
        if (GamePlayManagerScript.Instance.failType == FailType.EarthQuake)
        {
            GamePlayManagerScript.Instance.ResetAllThemeBricks ();
        }
        
        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_LevelFail_Page");    // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Shows Versus Mode Results page.
    /// </summary>
    public void ShowVersusModeResultsPage ()
    {
        GamePlayManagerScript.Instance.startAIMode = false;                             // Stop AI Mode

        // Off versus mode page if active
        if (MyGameConstants.VersusModePage.activeInHierarchy)
        {
            MyGameConstants.VersusModePage.SetActive (false);
        }

        GamePlayManagerScript.Instance.gameStatus = GameStatus.VersusModeResults;
        MyGameConstants.VersusModeResultsPage.SetActive (true);

        // Game play audio off
        if (AudioManager.Instance.gamePlayAudioSource.isPlaying)
        {
            AudioManager.Instance.gamePlayAudioSource.Stop ();
        }

        AudioManager.Instance.failAudioSource.Play ();                              // Fail audio

        if (AnalyticsHandler_CaltaVo.Instance)                                      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_VersusMode_Results_Page"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Shows the unlock all page.
    /// </summary>
    public void ShowUnlockAllPage ()
    {
        MyGameConstants.LevelFailPage.SetActive (false);                                // Off level fail page
        MyGameConstants.UnlockAllCharactersPopup.SetActive (true);                      // On unlock all characters

        // Setting buy text
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.SetProductText (7, unlockAllcharactersPageBuyText, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)                                          // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_LevelFail_UnlockAllCharacters_Page");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Show watch video reward button.
    /// </summary>
    public void ShowWatchVideoRewardButton ()
    {
        if ((PlayerPrefs.GetInt ("LevelfailPageReachedCount") % 3 == 0))
        {
            watchVideoRewardBtn.SetActive (true);
            restartBtn.transform.localPosition = restartBtnPosleft;

            levelFailWatchVideoValue = UnityEngine.Random.Range (0, watchVideoRewardBtnTexts.Length);

            // Off all texts
            for (int i = 0; i < watchVideoRewardBtnTexts.Length; i++)
            {
                watchVideoRewardBtnTexts [i].transform.localScale = Vector3.zero;
            }

            watchVideoRewardBtnTexts [levelFailWatchVideoValue].transform.localScale = Vector3.one;
        }
        else
        {
            watchVideoRewardBtn.SetActive (false);
            restartBtn.transform.localPosition = restartBtnPosCenter;
        }
    }

    /// <summary>
    /// GamePlayshopPage Buy Keys Button Clicked.
    /// </summary>
    public void GamePlayshopPage_BuyKeys_Click ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (3, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("GamePlayArea_ShopPage_KeysPack_Buy_Button");
        }
    }

    /// <summary>
    /// GamePlayshopPage Buy Sheilds Button Clicked.
    /// </summary>
    public void GamePlayshopPage_BuyShields_Click ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (4, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("GamePlayArea_ShopPage_ShieldsPack_Buy_Button");
        }
    }

    /// <summary>
    /// GamePlayshopPage Buy Hints Button Clicked.
    /// </summary>
    public void GamePlayshopPage_BuyHints_Click ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (10, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("GamePlayArea_ShopPage_HintsPack_Buy_Button");
        }
    }

    /// <summary>
    /// Pause BUtton Click.
    /// </summary>
	public void GamePlay_PauseBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();          // Button click audio

        GamePlayManagerScript.Instance.gameStatus = GameStatus.Pause; // Making it as Pause
        OpenPausePage ();                                         // Opening pause page

        AudioListener.pause = true;                               // Pausing all audio

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView ();  // Hide mini banner view AdmobHandler
        }
    }

    /// <summary>
    /// GamePlayshopPage Close Button Clicked.
    /// </summary>
	public void GamePlayshopPage_Close_Click ()
    {
        // Updating total Values in preLevelFailPage
        preLevelFailTotalShieldsValue.text = GameDataHandler.Instance.GameData.TotalShields.ToString ();
        preLevelFailTotalKeysValue.text = GameDataHandler.Instance.GameData.TotalKeys.ToString ();

        AudioManager.Instance.buttonAudioSource.Play ();                        // Button click audio
        MyGameConstants.GamePlayshopPage.SetActive (false);                     // GamePlayshopPage false

        if (GamePlayManagerScript.Instance.gameStatus == GameStatus.InGameShopPage)       // If GamePlayStatus is In GameShopPage
        {
            MyGameConstants.GamePlayPage.SetActive (true);                      // Activate GamePlayPage
            GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;              // Making game play status to GamePlayPage

            if (MyGameConstants.GetTotalHints () > 0)       // Total hints is greater than 0
            {
                gamePlayHintTextValue.text = MyGameConstants.GetTotalHints ().ToString ();      // Updating hint text
            }
        }
        else                                                                    // If GamePlayStatus is not InGameShopPage
        {
            MyGameConstants.PreLevelFailPage.SetActive (true);                  // Activate PreLevelFailPage
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("GamePlayArea_ShopPage_Close_Button");             // Report setLog event to analytics
        }
    }

    /// <summary>
    /// GamePlay Hint Button Clicked.
    /// </summary>
	public void GamePlay_HintBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();            // Button click audio

        if (GameDataHandler.Instance.GameData.TotalHints >= 1)      // If gamedata hints value is not 0
        {
            // Reduce gamedata value by 1
            GameDataHandler.Instance.GameData.TotalHints = (GameDataHandler.Instance.GameData.TotalHints - 1);
            gamePlayHintTextValue.text = GameDataHandler.Instance.GameData.TotalHints.ToString ();

            if (MyGameConstants.GetTotalHints () > 0)
            {
                gamePlayHintBtn.transform.localScale = Vector3.one;
            }

            if (MyGameConstants.GetTotalHints () == 0)                  // Checking it's zero
            {
                gamePlayHintTextValue.text = "+";                       // assign as plus
            }

            ThemeController.Instance.ShowGoldTilesForHint ();           // Show gold bricks
            
            if (IsInvoking ("HintsButtonOff"))
            {
                CancelInvoke ("HintsButtonOff");
            }
        }
        else                                                            // If it's zero
        {
            if (MyGameConstants.GetTotalHints () == 0)                  // Hints is zero
            {
                MyGameConstants.GamePlayPage.SetActive (false);         // Off GamePlayPage
                MyGameConstants.GamePlayshopPage.SetActive (true);      // On GamePlayshopPage

                GamePlayManagerScript.Instance.gameStatus = GameStatus.InGameShopPage;                // Changing game state to InGameStore

                // Settings all buy text values
                if (InappPurchaseHandler.Instance)      // If present
                {
                    PluginManager.Instance.SetProductText (3, gamePlayShoPageKeysText, PluginManager.InAppPriceType.Normal);
                    PluginManager.Instance.SetProductText (4, gamePlayShoPageShieldText, PluginManager.InAppPriceType.Normal);
                    PluginManager.Instance.SetProductText (10, gamePlayShoPageHintText, PluginManager.InAppPriceType.Normal);
                }
            }
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("GamePlay_Hint_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Hints off.
    /// </summary>
	void HintsButtonOff ()
    {
        if (MyGameConstants.GetTotalHints () > 0)
        {
            gamePlayHintBtn.interactable = false;
            gamePlayHintBtnImage.interactable = false;
            gamePlayHintBtnGlow.gameObject.transform.localScale = Vector3.zero;
            gamePlayHintBtn.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Settings back button click.
    /// </summary>
	public void Settings_BackBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        MyGameConstants.SettingsPage.SetActive (false);                                 // Settings Page false

        if (GamePlayManagerScript.Instance.gameStatus == GameStatus.Menu)                           // If MenuPage
        {
            MyGameConstants.MenuPage.SetActive (true);                                  // Setting true menu page
        }
        else if (GamePlayManagerScript.Instance.gameStatus == GameStatus.Pause)                         // If Pause
        {
            MyGameConstants.PausePage.SetActive (true);                                 // Setting true pause page
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_Back_Button");  // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Remove ads button click.
    /// </summary>
	public void Settings_RemoveAds_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();        // Button click audio

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (6, PluginManager.InAppPriceType.Normal);                 // RemoveAds IAP buy
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_RemoveAds_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Native Share button click.
    /// </summary>
	public void Settings_NativeShare_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present      
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.COMMON);              // Native sharing Common
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_NativeShare_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Settings How to play click.
    /// </summary>
	public void Settings_HowToPlay_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();        // Button click audio
        MyGameConstants.SettingsPage.SetActive (false);         // Settings Page false
        MyGameConstants.HowToPlayPopup.SetActive (true);        // HowToPlayPopup true
    }

    /// <summary>
    /// Settings Privacy policy clicked.
    /// </summary>
    public void Settings_PrivacyPolicy_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();        // Button click audio

        Application.OpenURL ("https://studio.example/privacypolicy.html");

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_PrivacyPolicy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Setting Sound button click.
    /// </summary>
    public void Settings_SoundBtn_Click ()
    {
        if (PlayerPrefs.GetString ("AudioStatus") == "true")
        {
            soundOnGreen.transform.localScale = Vector3.zero;
            soundOffGreen.transform.localScale = Vector3.one;
            PlayerPrefs.SetString ("AudioStatus", "false");

            if (GamePlayManagerScript.Instance.gameStatus != GameStatus.Pause)  // If pause, not turn off the audio
            {
                AudioManager.Instance.buttonAudioSource.Play ();
                AudioListener.pause = true;
            }
        }
        else if (PlayerPrefs.GetString ("AudioStatus") == "false")
        {
            soundOnGreen.transform.localScale = Vector3.one;
            soundOffGreen.transform.localScale = Vector3.zero;
            PlayerPrefs.SetString ("AudioStatus", "true");

            if (GamePlayManagerScript.Instance.gameStatus != GameStatus.Pause)  // If pause, not turn off the audio
            {
                AudioListener.pause = false;
                AudioManager.Instance.buttonAudioSource.Play ();
            }
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_Sound_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Setting vibrate button click.
    /// </summary>
    public void Settings_VibrateBtn_Click ()
    {
        if (MyGameConstants.canVibrateDevice)
        {
            vibrateOnGreen.transform.localScale = Vector3.zero;
            vibrateOffGreen.transform.localScale = Vector3.one;
            PlayerPrefs.SetString ("VibrateStatus", "false");
            MyGameConstants.canVibrateDevice = false;
        }
        else
        {
            vibrateOnGreen.transform.localScale = Vector3.one;
            vibrateOffGreen.transform.localScale = Vector3.zero;
            PlayerPrefs.SetString ("VibrateStatus", "true");
            MyGameConstants.canVibrateDevice = true;
            Handheld.Vibrate ();
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_Vibrate_Button"); // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Settings Page Open.
    /// </summary>
    void SettingsPageOpen ()
    {
        MyGameConstants.SettingsPage.SetActive (true);

        soundOnGreen.transform.localScale = Vector3.zero;
        soundOffGreen.transform.localScale = Vector3.zero;
        vibrateOnGreen.transform.localScale = Vector3.zero;
        vibrateOffGreen.transform.localScale = Vector3.zero;

        // Sound SetActives
        if (PlayerPrefs.GetString ("AudioStatus") == "true")
        {
            if (GamePlayManagerScript.Instance.gameStatus != GameStatus.Pause)  // If pause, not turn off the audio
            { 
                AudioListener.pause = false;
            }

            soundOnGreen.transform.localScale = Vector3.one;
            soundOffGreen.transform.localScale = Vector3.zero;
        }
        else
        {
            if (GamePlayManagerScript.Instance.gameStatus != GameStatus.Pause)  // If pause, not turn off the audio
            {
                AudioListener.pause = true;
            }

            soundOnGreen.transform.localScale = Vector3.zero;
            soundOffGreen.transform.localScale = Vector3.one;
        }

        // Vibrate SetActives
        if (MyGameConstants.canVibrateDevice)
        {
            vibrateOnGreen.transform.localScale = Vector3.one;
            vibrateOffGreen.transform.localScale = Vector3.zero;
        }
        else
        {
            vibrateOnGreen.transform.localScale = Vector3.zero;
            vibrateOffGreen.transform.localScale = Vector3.one;
        }

        // Animations
        for (int i = 0; i < settingsPageAllUI.Length; i++)
        {
            iTween.ScaleFrom (settingsPageAllUI [i],
                               iTween.Hash ("scale", Vector3.zero, "time", 0.3,
                                            "delay", 0.1f * i, "easetype", iTween.EaseType.easeOutBack));
        }

    }


    /// <summary>
    /// Reset checkpoints Click.
    /// </summary>
    public void Settings_ResetCheckPoints_Click ()
    {
        MyGameConstants.SettingsPage.SetActive (false);                 // Off Settings Page
        MyGameConstants.ResetCheckPointPopup.SetActive (true);          // On To Reset Checkpoints Popup

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_ResetCheckPoints_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Reset checkpoing Yes Button Clciked.
    /// </summary>
    public void ResetCheckPoint_Yes_Click ()
    {
        GamePlayManagerScript.Instance.ResetGame ();                    // Reset Game
        MyGameConstants.SettingsPage.SetActive (true);                  // On SettingsPage
        MyGameConstants.ResetCheckPointPopup.SetActive (false);         // Off ResetCheckPointPopup

        ShowCustomToastMessage ("CheckPoints Reset Successfully!");      // SHowing custom toast message

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_ResetCheckPoint_Yes_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Reset checkpoing Close Button Clciked.
    /// </summary>
    public void ResetCheckPoint_Close_Click ()
    {
        MyGameConstants.SettingsPage.SetActive (true);                          // On SettingsPage
        MyGameConstants.ResetCheckPointPopup.SetActive (false);                 // Off ResetCheckPointPopup

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_ResetCheckPoint_Page_Close_Button");    // Report setLog event to analytics
        }
    }

    /// <summary>
    /// HowToPlayPage Lets Play Button.
    /// </summary>
    public void HowToPlayPage_LetsPlay_Click ()
    {
        MyGameConstants.HowToPlayPopup.SetActive (false);                       // Off HowToPlayPage
        MyGameConstants.SettingsPage.SetActive (true);                          // On SettingsPage

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_HowToPlay_Page_LetsPlay_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// HowToPlayPage Native Share Button CLick.
    /// </summary>
	public void HowToPlayPage_ShareWithFriendsBtn_Click ()
    {
        CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.FACEBOOK);               // Native share Facebook

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Settings_HowToPlay_Page_NativeShare_Button");    // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Pause Settings Click.
    /// </summary>
    public void Pause_SettingsBtn_Click ()
    {
        MyGameConstants.PausePage.SetActive (false);                    // Off PausePage
        SettingsPageOpen ();                                            // Opening Settings Page
    }

    /// <summary>
    /// Pause Restart Click.
    /// </summary>
    public void Pause_RestartBtn_Click ()
    {
        GamePlayManagerScript.Instance.gameStatus = GameStatus.Menu;                    // Making it is menu

        GamePlayManagerScript.Instance.ResetAllThemes ();                               // Destroying themes
        GamePlayManagerScript.Instance.CreateThemes ();                                 // Creating first themes

        GamePlayManagerScript.Instance.mainCamera.transform.position = GamePlayManagerScript.Instance.currentPlayer.transform.position;

        ResetCameraPositions ();                                                        // Deault cam positions

        MyGameConstants.GamePlayPage.SetActive (false);                                 // Off GamePlayPage
        MyGameConstants.PausePage.SetActive (false);                                    // Off PausePage
        MyGameConstants.MenuPage.SetActive (true);                                      // On MenuPage

        AudioManager.Instance.gamePlayAudioSource.Stop ();                              // STop Game Play audio
        AudioManager.Instance.menuAudioSource.Play ();                                  // Start Menu Audio

        if (PlayerPrefs.GetString ("AudioStatus") == "true")                            // Audio Status back to sound on
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }

        if (GamePlayManagerScript.Instance.playerChar.GetComponent <PlayerController> ().IsInvoking ("CallIdleAnim"))
        {
            GamePlayManagerScript.Instance.playerChar.GetComponent <PlayerController> ().CancelInvoke ("CallIdleAnim");
        }

        ChangeEnvironment ();                                                           // Changing environment

        if (ThemeController.Instance.IsInvoking ("OffHint"))
        {
            ThemeController.Instance.CancelInvoke ("OffHint");
            ThemeController.Instance.OffHint ();
        }

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.HideMiniBannerView ();                        // Hide mini banner view AdmobHandler
        }
    
        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("GamePlay_Back_Button");      // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Pause Resume Click.
    /// </summary>
    public void Pause_ResumeBtn_Click ()
    {
        GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;

        MyGameConstants.PausePage.SetActive (false);                                    // Off PausePage
        MyGameConstants.GamePlayPage.SetActive (true);                                  // On GamePlayPage

        if (PlayerPrefs.GetString ("AudioStatus") == "true")                            // Audio Status back to sound on
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }

        if (AdmobHandler_CaltaVo.Instance)      // If present
        {
            AdmobHandler_CaltaVo.Instance.ShowMiniBannerView ();                        // Show mini banner view AdmobHandler
        }
    }

    /// <summary>
    /// OPening Pause Page.
    /// </summary>
    void OpenPausePage ()
    {
        MyGameConstants.GamePlayPage.SetActive (false);
        MyGameConstants.PausePage.SetActive (true);

        // Animations
        for (int i = 0; i < pausePageAllUI.Length; i++)
        {
            iTween.ScaleFrom (pausePageAllUI [i],
                iTween.Hash ("scale", Vector3.zero, "time", 0.3,
                    "delay", 0.1f * i, "easetype",
                    iTween.EaseType.easeOutBack));
        }

        iTween.MoveFrom (pausePageFooter,
            iTween.Hash ("y", -500, "time", 0.25,
                "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Resets the camera positions.
    /// </summary>
    void ResetCameraPositions ()
    {
        GamePlayManagerScript.Instance.mainCamera.transform.GetChild (0).localPosition = resetCamPos;       // MainCam childCam localPosition
        GamePlayManagerScript.Instance.mainCamera.transform.rotation = Quaternion.Euler (25f, 60f, 0f);     // MainCam rotation

        MyGameConstants.startPos = new Vector3 (0f, 0f, 0f);                              // startPos
        MyGameConstants.endPos = new Vector3 (0f, 0f, 0f);                                // endPos
        MyGameConstants.xAngle = 60f;                                                     // xAngle
        MyGameConstants.yAngle = 25f;                                                     // yAngle
    }

    /// <summary>
    /// Character Unlock Page Yes Button Clicked.
    /// </summary>
    public void CharacterPage_YesBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        // Update current player index and value
        if (MyGameConstants.cageOrder == CageOrder.First)
        {
            MyGameConstants.currentPlayerIndex = MyGameConstants.TotalCharacters;
        }
        else if (MyGameConstants.cageOrder == CageOrder.Second)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 1);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Third)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 2);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Fourth)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 3);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Fifth)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 4);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Sixth)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 5);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Seventh)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 6);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Eight)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 7);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Nineth)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 8);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Tenth)
        {
            MyGameConstants.currentPlayerIndex = (MyGameConstants.TotalCharacters + 9);
        }

        MyGameConstants.CurrentPlayerValue = MyGameConstants.currentPlayerIndex;

        GamePlayManagerScript.Instance.playerSpawnPos = GamePlayManagerScript.Instance.currentPlayer.transform.position;

        // Destroy current character
        GamePlayManagerScript.Instance.RemovingAllChildsOfCurrentPlayer ();
        Destroy (GamePlayManagerScript.Instance.currentPlayer);
        GamePlayManagerScript.Instance.Invoke ("CreatePlayer", 0.25f);

        MyGameConstants.unlockingInProgress = false;

        GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;           // Game play status

        GamePlayManagerScript.Instance.CelebrationAfterCharacterUnlock (GameDataHandler.Instance.GameData.CheckPointsCrossed - 1);

        MyGameConstants.GamePlayUnlockingCharacterPage.SetActive (false);           // Off GamePlayUnlockingCharacterPage
        MyGameConstants.GamePlayPage.SetActive (true);

        CheckShowMultiplayerInfoPopup ();                                           // Check Show Multiplayer Info Popup
        CheckShowMultiplayerUnlockedInfoPopup ();                                   // Check Show Multiplayer Unlocked Info Popup
    }

    /// <summary>
    /// Character Unlock Page No Button Clicked.
    /// </summary>
    public void CharacterPage_NoBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        MyGameConstants.unlockingInProgress = false;        

        GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;               // Game play status

        GamePlayManagerScript.Instance.CelebrationAfterCharacterUnlock (GameDataHandler.Instance.GameData.CheckPointsCrossed - 1);

        MyGameConstants.GamePlayUnlockingCharacterPage.SetActive (false);               // Off GamePlayUnlockingCharacterPage
        MyGameConstants.GamePlayPage.SetActive (true);

        CheckShowMultiplayerInfoPopup ();                                               // Check Show Multiplayer Info Popup
        CheckShowMultiplayerUnlockedInfoPopup ();                                       // Check Show Multiplayer Unlocked Info Popup
    }

    /// <summary>
    /// Checks the show multiplayer info popup.
    /// </summary>
    void CheckShowMultiplayerInfoPopup ()
    {
        if (MyGameConstants.cageOrder == CageOrder.First)
        {
            GamePlayManagerScript.Instance.gameStatus = GameStatus.MultiplayerInfo;
            MyGameConstants.GamePlayPage.SetActive (false);
            MyGameConstants.multiplayerInfoPopup.SetActive (true);
        }
    }

    /// <summary>
    /// Checks the show multiplayer unlocked info popup.
    /// </summary>
    void CheckShowMultiplayerUnlockedInfoPopup ()
    {
        if (MyGameConstants.cageOrder == CageOrder.Second)
        {
            GamePlayManagerScript.Instance.gameStatus = GameStatus.MultiplayerInfo;
            MyGameConstants.GamePlayPage.SetActive (false);
            MyGameConstants.multiplayerUnlockedInfoPopup.SetActive (true);
        }
    }

    /// <summary>
    /// Gmae Play Free Gift Yes Button Clciked.
    /// </summary>
    public void GiftPage_YesBtn_Click ()
    {
        AudioManager.Instance.buttonAudioSource.Play ();                                // Button click audio

        // Collect gold based upon cage type
        if (MyGameConstants.cageOrder == CageOrder.First)
        {
            MyGameConstants.AddGold (250, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Second)
        {
            MyGameConstants.AddGold (500, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Third)
        {
            MyGameConstants.AddGold (750, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Fourth)
        {
            MyGameConstants.AddGold (1000, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Fifth)
        {
            MyGameConstants.AddGold (1250, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Sixth)
        {
            MyGameConstants.AddGold (1500, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Seventh)
        {
            MyGameConstants.AddGold (2000, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Eight)
        {
            MyGameConstants.AddGold (2500, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Nineth)
        {
            MyGameConstants.AddGold (3000, true);
        }
        else if (MyGameConstants.cageOrder == CageOrder.Tenth)
        {
            MyGameConstants.AddGold (3500, true);
        }

        GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;   // Game play status
        MyGameConstants.unlockingInProgress = false;

        GamePlayManagerScript.Instance.CelebrationAfterCharacterUnlock (GameDataHandler.Instance.GameData.CheckPointsCrossed - 1);

        MyGameConstants.GamePlayGiftBoxPage.SetActive (false);          // Off GamePlayGiftBoxPage
        MyGameConstants.GamePlayPage.SetActive (true);
    }

    /// <summary>
    /// First Free Gift Popup Close Button Click.
    /// </summary>
	public void FirstFreeGiftCloseBtn_Click ()
    {
        MyGameConstants.freeGiftState = false;
        MyGameConstants.FirstFreeGiftPopup.SetActive (false);           // Off FirstFreeGiftPopup
        Invoke ("StartGameWithDelay", 0.5f);                            // Calling with Delay Function
    }

    /// <summary>
    /// First Free Gift Popup Claim Button Click.
    /// </summary>
	public void FirstFreeGiftClaimBtn_Click ()
    {
        MyGameConstants.freeGiftState = false;
        MyGameConstants.FirstFreeGiftPopup.SetActive (false);           // Off FirstFreeGiftPopup
        Invoke ("StartGameWithDelay", 0.5f);                            // Calling with Delay Function
    }

    /// <summary>
    /// Starts the on game play.
    /// </summary>
	void StartGameWithDelay ()
    {
        MyGameConstants.GamePlayPage.SetActive (true);
        GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;                       // Game play status
    }

    /// <summary>
    /// Character Unlock Free Gift Popup Close Button Click.
    /// </summary>
	public void CharUnlockFreeGiftCloseBtn_Click () 
    {
        MyGameConstants.freeGiftState = false;
        MyGameConstants.CharUnlockFreeGiftPopup.SetActive (false);      // Off CharUnlockFreeGiftPopup
        Invoke ("StartGameWithDelay", 0.5f);                            // Calling with Delay Function
    }

    /// <summary>
    /// Character Unlock Free Gift Popup Claim Button Click.
    /// </summary>
	public void CharUnlockGiftClaimBtn_Click ()
    {
        MyGameConstants.freeGiftState = false;
        MyGameConstants.CharUnlockFreeGiftPopup.SetActive (false);      // Off CharUnlockFreeGiftPopup
        Invoke ("StartGameWithDelay", 0.5f);                            // Calling with Delay Function

        // Buying product
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (8, PluginManager.InAppPriceType.Normal);
        }
    }

    /// <summary>
    /// First Free Gift Reward Claim Button Click.
    /// </summary>
	public void FirstFreeGiftRewardClaimBtn_Click ()
    {
        MyGameConstants.AddGold (1000, true);                                               // Adding gold 1000
        MyGameConstants.FirstFreeGiftRewardPopup.SetActive (false);                         // Off FirstFreeGiftRewardPopup

        if (!MyGameConstants.dailyBonusOn)
        {
            MyGameConstants.MenuPage.SetActive (true);                                      // On MenuPage
        }
        else
        {
            MyGameConstants.DailyBonusPopup.SetActive (true);                               // On DailyBonusPopup
        }
    }

    /// <summary>
    /// Character Gift Reward Claim Button Click.
    /// </summary>
	public void CharGiftRewardClaimBtn_Click ()
    {
        // Making char as unlocked
        GameDataHandler.Instance.GameData.CharacterStatus [(int)GamePlayUnlockingCharIndex.CharFourth] = 1;
      
        MyGameConstants.CharUnlockFreeGiftRewardPopup.SetActive (false);            // Off CharUnlockFreeGiftRewardPopup

        if (!MyGameConstants.dailyBonusOn && !MyGameConstants.freeGiftIsReady)
        {
            MyGameConstants.MenuPage.SetActive (true);                              // On MenuPage
        }
        else if (!MyGameConstants.freeGiftIsReady)
        {
            MyGameConstants.DailyBonusPopup.SetActive (true);                       // On DailyBonusPopup
        }
        else if (MyGameConstants.freeGiftIsReady)
        {
            MyGameConstants.FirstFreeGiftRewardPopup.SetActive (true);              // On FirstFreeGiftRewardPopup
        }
    }

    /// <summary>
    /// Unlock All Characters Buy Button Clicked.
    /// </summary>
	public void UnlockAllCharacters_BuyBtn_Click ()
    {
        MyGameConstants.LevelFailPage.SetActive (true);                                 // On level fail page
        MyGameConstants.UnlockAllCharactersPopup.SetActive (false);                     // Off unlock all characters popup
        MyGameConstants.showingUnlockAll = false;

        // Buying product
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (7, PluginManager.InAppPriceType.Normal);
        }
    }

    /// <summary>
    /// Unlock All Characters Close Button Clicked.
    /// </summary>
    public void UnlockAllCharacters_CloseBtn_Click ()
    {
        MyGameConstants.LevelFailPage.SetActive (true);                                 // On level fail page
        MyGameConstants.UnlockAllCharactersPopup.SetActive (false);                     // Off unlock all characters popup
        MyGameConstants.showingUnlockAll = false;
    }

    /// <summary>
    /// Tutorials the change tile color1.
    /// </summary>
    void TutorialChangeTileColor1 ()
    {
        hintMaterial.SetColor ("_TintColor", hintColor_1);
        Invoke ("TutorialChangeTileColor2", 0.25f);
    }

    /// <summary>
    /// Tutorials the change tile color2.
    /// </summary>
    void TutorialChangeTileColor2 ()
    {
        hintMaterial.SetColor ("_TintColor", hintColor_2);
        Invoke ("TutorialChangeTileColor1", 0.25f);
    }

    /// <summary>
    /// Changing Environment.
    /// </summary>
    public void ChangeEnvironment ()
    {
        currentThemeSpawnPos.x = (GamePlayManagerScript.Instance.currentPlayer.transform.position.x - 80f);

        ResetEnvironment ();                                                             // Reset the environment gameobject

        currentThemeValue = UnityEngine.Random.Range (0, 3);

        if (currentThemeValue == 0)
        {
            themeTempleSet_1.transform.position = currentThemeSpawnPos;
            currentTheme = AllThemes.TempleTheme;
            FogController.Instance.ChangingFogAndAmbienColorTempleTheme ();             // Changing fog and ambien color for gameplay
        }
        else if (currentThemeValue == 1)
		{
            themeWaterFallSet_1.transform.position = currentThemeSpawnPos;
            currentTheme = AllThemes.WaterFallTheme;
            FogController.Instance.ChangingFogAndAmbienColorWaterFallTheme ();          // Changing fog and ambien color for gameplay
        }
        else if (currentThemeValue == 2)
        {
            themeForestSet_1.transform.position = currentThemeSpawnPos;
            currentTheme = AllThemes.ForestTheme;
            FogController.Instance.ChangingFogAndAmbienColorForestTheme ();             // Changing fog and ambien color for gameplay
        }
    }

    /// <summary>
    /// Resets the environment.
    /// </summary>
    void ResetEnvironment ()
    {
        themeTempleSet_1.transform.position = resetThemesPos;
        themeTempleSet_2.transform.position = resetThemesPos;
        themeWaterFallSet_1.transform.position = resetThemesPos;
        themeWaterFallSet_2.transform.position = resetThemesPos;
        themeForestSet_1.transform.position = resetThemesPos;
        themeForestSet_2.transform.position = resetThemesPos;
    }

    /// <summary>
    /// Creates the first environment.
    /// </summary>
    public void CreateFirstEnvironment ()
    {
        ResetEnvironment ();                    // Reset the environment gameobject

        currentThemeSpawnPos.x = (GamePlayManagerScript.Instance.currentPlayer.transform.position.x - 80f);

        themeTempleSet_1.transform.position = currentThemeSpawnPos;
        currentTheme = AllThemes.TempleTheme;
        FogController.Instance.ChangingFogAndAmbienColorTempleTheme ();         // Changing fog and ambien color for gameplay
    }

    /// <summary>
    /// Environments the position for normal mode.
    /// </summary>
    public void EnvironmentPositionForNormalMode ()
    {
        environmentLeftPos = themeTempleSet_1_Left.transform.localPosition;
        environmentRightPos = themeTempleSet_1_Rigtht.transform.localPosition;

        environmentLeftPos.z = 35f;
        environmentRightPos.z = -35f;

        themeTempleSet_1_Left.transform.localPosition = environmentLeftPos;
        themeTempleSet_1_Rigtht.transform.localPosition = environmentRightPos;

        environmentLeftPos = themeWaterFallSet_1_Left.transform.localPosition;
        environmentRightPos = themeWaterFallSet_1_Right.transform.localPosition;

        environmentLeftPos.z = 20f;
        environmentRightPos.z = -20f;

        themeWaterFallSet_1_Left.transform.localPosition = environmentLeftPos;
        themeWaterFallSet_1_Right.transform.localPosition = environmentRightPos;

        environmentLeftPos = themeForestSet_1_Left.transform.localPosition;
        environmentRightPos = themeForestSet_1_Right.transform.localPosition;

        environmentLeftPos.z = -35f;
        environmentRightPos.z = 35f;

        themeForestSet_1_Left.transform.localPosition = environmentLeftPos;
        themeForestSet_1_Right.transform.localPosition = environmentRightPos;
    }

    /// <summary>
    /// Environments the position for versus mode.
    /// </summary>
    public void EnvironmentPositionForVersusMode ()
    {
        environmentLeftPos = themeTempleSet_1_Left.transform.localPosition;
        environmentRightPos = themeTempleSet_1_Rigtht.transform.localPosition;

        environmentLeftPos.z = 20f;
        environmentRightPos.z = -20f;

        themeTempleSet_1_Left.transform.localPosition = environmentLeftPos;
        themeTempleSet_1_Rigtht.transform.localPosition = environmentRightPos;

        environmentLeftPos = themeWaterFallSet_1_Left.transform.localPosition;
        environmentRightPos = themeWaterFallSet_1_Right.transform.localPosition;

        environmentLeftPos.z = 15f;
        environmentRightPos.z = -15f;

        themeWaterFallSet_1_Left.transform.localPosition = environmentLeftPos;
        themeWaterFallSet_1_Right.transform.localPosition = environmentRightPos;

        environmentLeftPos = themeForestSet_1_Left.transform.localPosition;
        environmentRightPos = themeForestSet_1_Right.transform.localPosition;

        environmentLeftPos.z = -45f;
        environmentRightPos.z = 45f;

        themeForestSet_1_Left.transform.localPosition = environmentLeftPos;
        themeForestSet_1_Right.transform.localPosition = environmentRightPos;
    }

    public void LevelUpFill ()
    {
        // Level fill images
        PlayerPrefs.SetInt ("LevelFillImageValue", (PlayerPrefs.GetInt ("LevelFillImageValue") + 1));
        currentLevelFillValue = PlayerPrefs.GetInt ("LevelFillImageValue");

        if (currentLevelFillValue >= 1)
        {
            levelFillImages [currentLevelFillValue - 1].transform.localScale = Vector3.one;
            ShowFillEffect ();

            if (MyGameConstants.collectedBooster)
            {
                ResetImage ();
            }
            else
            {
                Invoke ("ResetImage", 0.1f);
            }
        }
    }

    /// <summary>
    /// Shows the fill effect.
    /// </summary>
    void ShowFillEffect ()
    {
        if (currentLevelFillValue == 1)
        {
            fillImageEffectPos.x = -209.5f;
        }
        else if (currentLevelFillValue == 2)
        {
            fillImageEffectPos.x = -150.5f;
        }
        else if (currentLevelFillValue == 3)
        {
            fillImageEffectPos.x = -93.5f;
        }
        else if (currentLevelFillValue == 4)
        {
            fillImageEffectPos.x = -35.5f;
        }
        else if (currentLevelFillValue == 5)
        {
            fillImageEffectPos.x = 23f;
        }

        levelFillImageEffect.transform.localPosition = fillImageEffectPos;
        levelFillImageEffect.gameObject.transform.localScale = Vector3.one;

        Invoke ("OffFillEffect", 0.25f);
    }

    /// <summary>
    /// OFf the fill effect.
    /// </summary>
    void OffFillEffect ()
    {
        levelFillImageEffect.gameObject.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Resets the image.
    /// </summary>
    void ResetImage ()
    {
        if (currentLevelFillValue >= 5)
        {
            AudioManager.Instance.keyAudioSource.Play ();

            for (int i = 0; i < levelFillImages.Length; i++)
            {
                levelFillImages [i].transform.localScale = Vector3.zero;
            }

            currentLevelFillValue = 0;
            PlayerPrefs.SetInt ("LevelFillImageValue", currentLevelFillValue);

            // Updating Current Level text and LevelUp text
            GameDataHandler.Instance.GameData.CurrentLevel++;
            currentLevelValue.text = GameDataHandler.Instance.GameData.CurrentLevel.ToString ();
            levelUpValue.text = (GameDataHandler.Instance.GameData.CurrentLevel + 1).ToString ();

            iTween.PunchScale (currentLevelValue.gameObject, 
                               iTween.Hash ("X", 1.01f, "y", 1.02f, "time", 0.75f, "easetype", iTween.EaseType.linear));
            iTween.PunchScale (levelUpValue.gameObject, 
                               iTween.Hash ("X", 1.01f, "y", 1.02f, "time", 0.75f, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Opening Discount_50_Popup.
    /// </summary>
    public void OpenDiscount_50_Popup ()
    {
        MyGameConstants.UpgradePage.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (true);
        MyGameConstants.Discount_50_PopUp.SetActive (true);

        if (InappPurchaseHandler.Instance)
        {
            PluginManager.Instance.SetProductText (7, discount_50_Off_OldPrice_Text, PluginManager.InAppPriceType.Normal);
            PluginManager.Instance.SetProductText (9, discount_50_Off_NewPrice_Text, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_50%_Discount_Popup");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Discount_50_Popup Buy Button Click.
    /// </summary>
    public void Discount_50_Popup_Buy_Click ()
    {
        MyGameConstants.Discount_50_PopUp.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);
        MyGameConstants.UpgradePage.SetActive (true);

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (9, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("50%_Discount_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Discount_50_Popup Close Button Click.
    /// </summary>
    public void Discount_50_Popup_Close_Click ()
    {
        MyGameConstants.Discount_50_PopUp.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);
        MyGameConstants.UpgradePage.SetActive (true);

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("50%_Discount_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Opening SetOf_3_Popup.
    /// </summary>
    public void OpenSetOf_3_Popup ()
    {
        MyGameConstants.UpgradePage.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (true);
        MyGameConstants.SetOff_3_PopUp.SetActive (true);

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.SetProductText (14, setOff_3_Price_Text, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_SetOf3_IAP_Popup");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// SetOf_3_Popup Buy Button Click.
    /// </summary>
    public void SetOf_3_Popup_Buy_Click ()
    {
        MyGameConstants.SetOff_3_PopUp.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);
        MyGameConstants.UpgradePage.SetActive (true);

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (14, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("SetOf3_IAP_Popup_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// SetOf_3_Popup Close Button Click.
    /// </summary>
    public void SetOf_3_Popup_Close_Click ()
    {
        MyGameConstants.SetOff_3_PopUp.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);
        MyGameConstants.UpgradePage.SetActive (true);

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("SetOf3_IAP_Popup_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Opening SetOf_1_Popup.
    /// </summary>
    public void OpenSetOf_1_Popup ()
    {
        MyGameConstants.UpgradePage.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (true);
        MyGameConstants.SetOff_1_PopUp.SetActive (true);

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.SetProductText (15, setOff_1_Price_Text, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_SingleCharacter_IAP_Popup");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// SetOf_1_Popup Buy Button Click.
    /// </summary>
    public void SetOf_1_Popup_Buy_Click ()
    {
        MyGameConstants.SetOff_1_PopUp.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);
        MyGameConstants.UpgradePage.SetActive (true);

        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (15, PluginManager.InAppPriceType.Normal);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("SingleCharacter_IAP_Popup_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// SetOf_1_Popup Close Button Click.
    /// </summary>
    public void SetOf_1_Popup_Close_Click ()
    {
        MyGameConstants.SetOff_1_PopUp.SetActive (false);
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);
        MyGameConstants.UpgradePage.SetActive (true);

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("SingleCharacter_IAP_Popup_Close_Button");   // Report setLog event to analytics
        }
    }

#endregion

#region Public Methods

    /// <summary>
    /// Achievementses the unlock check.
    /// </summary>
    public void AchievementsUnlockCheck ()
    {
        if (MyGameConstants.currentSteps >= 5  && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_5", 100.0);
        }

        if (MyGameConstants.currentSteps >= 10 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_10", 100.0);
        }

        if (MyGameConstants.currentSteps >= 20 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_20", 100.0);
        }

        if (MyGameConstants.currentSteps >= 30 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_30", 100.0);
        }

        if (MyGameConstants.currentSteps >= 40 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_40", 100.0);
        }

        if (MyGameConstants.currentSteps >= 50 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_50", 100.0);
        }

        if (MyGameConstants.currentSteps >= 60 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_60", 100.0);
        }

        if (MyGameConstants.currentSteps >= 70 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_70", 100.0);
        }

        if (MyGameConstants.currentSteps >= 80 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_80", 100.0);
        }

        if (MyGameConstants.currentSteps >= 100 && GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_STEPS_100", 100.0);
        }
    }

    /// <summary>
    /// VersusMode Locked Page OK Click.
    /// </summary>
	public void VersusModeLockedPage_OKBtn_Click ()
    {
        MyGameConstants.VersusModeLockedPage.SetActive (false);
        MyGameConstants.MenuPage.SetActive (true);
    }

    /// <summary>
    /// Shows the custom toast message.
    /// </summary>
    public void ShowCustomToastMessage (string currentText)
    {
        if (currentText != null)
        {
            if (showCustomToast)
            {
                showCustomToast = false;                                                                        // Don't allow another custom toast

                customToastPopup.SetActive (true);                                                              // Activating custom toast popup
                CustomToastText.text = currentText;                                                             // Setting current text

                iTween.MoveFrom (CustomToastImage, iTween.Hash ("X", -1280, "time", 0.5f, 
                    "easetype", iTween.EaseType.linear, "islocal", true));                                      // Moving Animation from left

                iTween.ScaleFrom (CustomToastText.gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.5f, 
                    "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack));                                   // Scale From Animation for toast text

                Invoke ("OffCustomToastMessage", 2.75f);                                                        // Calling OffToast function 
            }
        }
    }

    /// <summary>
    /// Disable the custom toast message.
    /// </summary>
    void OffCustomToastMessage ()
    {
        showCustomToast = true;                         // Allow another custom toast
        customToastPopup.SetActive (false);             // Off CustomToastPopup
    }

    /// <summary>
    /// Checks the rate share.
    /// </summary>
    /// <param name="levelNumber">Level number.</param>
    public void CheckRateShare (int levelNumber)
    {
        if (ServerDataHandler.Instance != null && ServerDataHandler.Instance.BaseData != null && 
            ServerDataHandler.Instance.BaseData.RatePopUp.levelNumbers.Contains (levelNumber))
        {
            if (GameDataHandler.Instance && GameDataHandler.Instance.GameData != null && !GameDataHandler.Instance.GameData.isRated)
            {
                MyGameConstants.showingRateShare = true;
                rateDescription.text = ServerDataHandler.Instance.BaseData.RatePopUp.message;
                Invoke ("ShowRatePopup", 2.5f);

                if (AnalyticsHandler_CaltaVo.Instance)      // If present
                {
                    AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_Rate_Popup");   // Report setLog event to analytics
                }
            }
        }

        if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null && 
            ServerDataHandler.Instance.BaseData.SharePopUp.levelNumbers.Contains (levelNumber))
        {
            MyGameConstants.showingRateShare = true;
            shareDescription.text = ServerDataHandler.Instance.BaseData.SharePopUp.message;
            Invoke ("ShowSharePopup", 2.5f);

            if (AnalyticsHandler_CaltaVo.Instance)      // If present
            {
                AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_Share_Popup");   // Report setLog event to analytics
            }
        }
    }

    /// <summary>
    /// Shows the rate popup.
    /// </summary>
    public void ShowRatePopup ()
    {
        MyGameConstants.ratePopup.SetActive (true);
    }

    /// <summary>
    /// Shows the share popup.
    /// </summary>
    public void ShowSharePopup ()
    {
        MyGameConstants.sharePopup.SetActive (true);
    }

    /// <summary>
    /// Rate Popup Rate Button Clicked.
    /// </summary>
    public void RatePopupRateBtnClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.RateUS ();
        }

        if ((ServerDataHandler.Instance != null) && (ServerDataHandler.Instance.BaseData != null) 
            && (ServerDataHandler.Instance.BaseData.RatePopUp.Coins > 0))
        {
            int count = ServerDataHandler.Instance.BaseData.RatePopUp.Coins;
            MyGameConstants.AddGold (count, true);
        }

        MyGameConstants.showingRateShare = false;
        MyGameConstants.ratePopup.SetActive (false);

        GameDataHandler.Instance.GameData.isRated = true;

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Rate_Popup_Rate_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Rate Popup Close Button Clicked.
    /// </summary>
    public void RatePopupCloseBtnClick ()
    {
        MyGameConstants.showingRateShare = false;
        MyGameConstants.ratePopup.SetActive (false);

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Rate_Popup_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Share Popup Rate Button Clicked.
    /// </summary>
    public void SharePopupShareBtnClick ()
    {
        if (CaltaVoLibHandler_CaltaVo.Instance)                  // If Present
        {
            CaltaVoLibHandler_CaltaVo.Instance.NativeSharing (NativeShare.FACEBOOK);            // Native sharing
        }

        if (ServerDataHandler.Instance != null && ServerDataHandler.Instance.BaseData != null 
            && ServerDataHandler.Instance.BaseData.SharePopUp.Coins > 0)
        {
            int count = ServerDataHandler.Instance.BaseData.SharePopUp.Coins;
            MyGameConstants.AddGold (count, true);
        }

        MyGameConstants.showingRateShare = false;
        MyGameConstants.sharePopup.SetActive (false);

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Share_Popup_Share_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Share Popup Close Button Clicked.
    /// </summary>
    public void SharePopupCloseBtnClick ()
    {
        MyGameConstants.showingRateShare = false;
        MyGameConstants.sharePopup.SetActive (false);

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Share_Popup_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Checking particular Level IAP popups.
    /// </summary>
    /// <param name="reachedCount">Reached count.</param>
    public void CheckLevelFailIAPPopups (int reachedCount)
    {
        if (ServerDataHandler.Instance && (ServerDataHandler.Instance.BaseData != null) && ServerDataHandler.Instance.BaseData.SpecialOffers.LevelFailSpecialOffer.isAvailable &&
            !MyGameConstants.showingRateShare && !MyGameConstants.showingUnlockAll && (reachedCount > 0) && (reachedCount % 3 == 0))
        {
            MyGameConstants.levelFailIAPShownCount++;

            if (MyGameConstants.levelFailIAPShownCount > 4)
            {
                MyGameConstants.levelFailIAPShownCount = 1;
            }

            switch (MyGameConstants.levelFailIAPShownCount)
            {
                case 1:

                Invoke ("ShowKeys10Pack", 2f);

                if (AnalyticsHandler_CaltaVo.Instance)      // If present
                {
                    AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10KeysPack_LevelFail");   // Report setLog event to analytics
                }
                break;

                case 2:

                Invoke ("ShowShields10Pack", 2f);

                if (AnalyticsHandler_CaltaVo.Instance)      // If present
                {
                    AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10ShieldsPack_LevelFail");   // Report setLog event to analytics
                }
                break;

                case 3:

                Invoke ("ShowHints10Pack", 2f);

                if (AnalyticsHandler_CaltaVo.Instance)      // If present
                {
                    AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10HintsPack_LevelFail");   // Report setLog event to analytics
                }
                break;

                case 4:

                Invoke ("ShowKeysShieldsHintsPack", 2f);

                if (AnalyticsHandler_CaltaVo.Instance)      // If present
                {
                    AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10Keys10Shields10HintsPack_LevelFail");   // Report setLog event to analytics
                }
                break;
            }
        }
    }

    /// <summary>
    /// Checking particular Menu IAP popups.
    /// </summary>
    /// <param name="reachedCount">Reached count.</param>
    public void CheckMenuIAPPopups (int reachedCount)
    {
        if (ServerDataHandler.Instance && (ServerDataHandler.Instance.BaseData != null) && ServerDataHandler.Instance.BaseData.SpecialOffers.MenuSpecialOffer.isAvailable &&
            (reachedCount > 0) && (reachedCount % 3 == 0))
        {
            MyGameConstants.showingMenuIAP = true;                                                               // Showing Menu IAP
            MyGameConstants.canShowSubscription = false;                                                         // Level Based Subscription off
            MyGameConstants.menuIAPShownCount++;

            if (MyGameConstants.menuIAPShownCount > 5)
            {
                MyGameConstants.menuIAPShownCount = 1;
            }

            switch (MyGameConstants.menuIAPShownCount)
            {
                case 1:

                    if (!GameDataHandler.Instance.GameData.IsSubscription50Purchased)
                    {
                        Invoke ("ShowSubscriptionPopup", 1.5f);

                        if (AnalyticsHandler_CaltaVo.Instance)      // If present
                        {
                            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_SubscriptionPopup_Menu");   // Report setLog event to analytics
                        }
                    }
                    else
                    {
                        Invoke ("ShowShields10Pack", 1.5f);

                        if (AnalyticsHandler_CaltaVo.Instance)      // If present
                        {
                            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10ShieldsPack_Menu");   // Report setLog event to analytics
                        }
                    }
                    break;

                case 2:

                    Invoke ("ShowKeys10Pack", 1.5f);

                    if (AnalyticsHandler_CaltaVo.Instance)      // If present
                    {
                        AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10KeysPack_Menu");   // Report setLog event to analytics
                    }
                    break;

                case 3:

                    Invoke ("ShowShields10Pack", 1.5f);

                    if (AnalyticsHandler_CaltaVo.Instance)      // If present
                    {
                        AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10ShieldsPack_Menu");   // Report setLog event to analytics
                    }
                    break;

                case 4:

                    Invoke ("ShowHints10Pack", 1.5f);

                    if (AnalyticsHandler_CaltaVo.Instance)      // If present
                    {
                        AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10HintsPack_Menu");   // Report setLog event to analytics
                    }
                    break;

                case 5:

                    Invoke ("ShowKeysShieldsHintsPack", 1.5f);

                    if (AnalyticsHandler_CaltaVo.Instance)      // If present
                    {
                        AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_10Keys10Shields10HintsPack_Menu");   // Report setLog event to analytics
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// SHowing Subscription Popup.
    /// </summary>
    public void ShowSubscriptionPopup ()
    {
        GetSubscriptionCosts ();
        MyGameConstants.subscriptionPopup.SetActive (true);
    }

    /// <summary>
    /// Shows the keys10 pack.
    /// </summary>
    void ShowKeys10Pack ()
    {
        PluginManager.Instance.SetProductText (16, keys10PackCost, PluginManager.InAppPriceType.Normal);             // Setting Cost
        MyGameConstants.keys10Pack.SetActive (true);                                                                // On Window
    }

    /// <summary>
    /// Shows the shields10 pack.
    /// </summary>
    void ShowShields10Pack ()
    {
        PluginManager.Instance.SetProductText (17, shields10PackCost, PluginManager.InAppPriceType.Normal);         // Setting Cost
        MyGameConstants.shields10Pack.SetActive (true);                                                             // On Window
    }

    /// <summary>
    /// Shows the hints10 pack.
    /// </summary>
    void ShowHints10Pack ()
    {
        PluginManager.Instance.SetProductText (18, hints10PackCost, PluginManager.InAppPriceType.Normal);           // Setting Cost
        MyGameConstants.hints10Pack.SetActive (true);                                                               // On Window
    }

    /// <summary>
    /// Shows the keys shields hints pack.
    /// </summary>
    void ShowKeysShieldsHintsPack ()
    {
        PluginManager.Instance.SetProductText (19, keysShieldsHintsPackCost, PluginManager.InAppPriceType.Normal);  // Setting Cost
        MyGameConstants.keysshieldsHintsPack.SetActive (true);                                                      // On Window
    }

    /// <summary>
    /// Get10KeysPack Buy Button Click.
    /// </summary>
    public void Keys10PackBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (16, PluginManager.InAppPriceType.Normal);
        }

        MyGameConstants.keys10Pack.SetActive (false);                                                               // Off Window

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10KeysPack_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Get10KeysPack Buy Button Close.
    /// </summary>
    public void Keys10PackCloseClick ()
    {
        MyGameConstants.keys10Pack.SetActive (false);                                                               // Off Window

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10KeysPack_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Get10ShieldsPack Buy Button Click.
    /// </summary>
    public void Shields10PackBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (17, PluginManager.InAppPriceType.Normal);
        }

        MyGameConstants.shields10Pack.SetActive (false);                                                            // Off Window

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10ShieldsPack_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Get10ShieldsPack Buy Button Close.
    /// </summary>
    public void Shields10PackCloseClick ()
    {
        MyGameConstants.shields10Pack.SetActive (false);                                                            // Off Window
    
        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10ShieldsPack_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Get10HintsPack Buy Button Click.
    /// </summary>
	public void Hints10PackBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (18, PluginManager.InAppPriceType.Normal);
        }

        MyGameConstants.hints10Pack.SetActive (false);                                                              // Off Window

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10HintsPack_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Get10HintsPack Buy Button Close.
    /// </summary>
	public void Hints10PackCloseClick ()
    {
        MyGameConstants.hints10Pack.SetActive (false);                                                              // Off Window
    
        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10HintsPack_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Gets 10 Keys 10 Shields 10 Hints Pack buy Button click.
    /// </summary>
	public void KeysShieldsHintsPackBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (19, PluginManager.InAppPriceType.Normal);
        }

        MyGameConstants.keysshieldsHintsPack.SetActive (false);                                                     // Off Window

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10Keys10Shields10HintsPack_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Gets 10 Keys 10 Shields 10 Hints Pack buy Close.
    /// </summary>
	public void KeysShieldsHintsPackCloseClick ()
    {
        MyGameConstants.keysshieldsHintsPack.SetActive (false);                                                     // Off Window
    
        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("10Keys10Shields10HintsPack_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Subscription Weekly Buy Click.
    /// </summary>
	public void SubscriptionWeeklyBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (21, PluginManager.InAppPriceType.Subscription);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Subscription_Weekly_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Subscription Montly Buy Click.
    /// </summary>
	public void SubscriptionMonthlyBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (22, PluginManager.InAppPriceType.Subscription);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Subscription_Montly_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Subscription Yearly BuyClick.
    /// </summary>
	public void SubscriptionYearlyBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (23, PluginManager.InAppPriceType.Subscription);
        }

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Subscription_Yearly_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Clicking subscription Close Button.
    /// </summary>
	public void SubscriptionCloseClick ()
    {
        MyGameConstants.subscriptionPopup.SetActive (false);                                                        // Off subscription popup

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Subscription_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Gets the subscription costs.
    /// </summary>
	void GetSubscriptionCosts ()
    {
        PluginManager.Instance.SetProductText (21, subscriptionWeeklyCost, PluginManager.InAppPriceType.Subscription);
        PluginManager.Instance.SetProductText (22, subscriptionMonthlyCost, PluginManager.InAppPriceType.Subscription);
        PluginManager.Instance.SetProductText (23, subscriptionYearlyCost, PluginManager.InAppPriceType.Subscription);
    }

    /// <summary>
    /// Need More Gold Popup Buy Now Button Click.
    /// </summary>
    public void NeedMoreGold_Buy_Click ()
    {
        MyGameConstants.reachedShopPage++;

        MyGameConstants.needMoreGoldPopup.SetActive (false);                            // Need More gold popup false
        MyGameConstants.inUpgradePage = true;                                           // In upgrde pge

        MyGameConstants.ShopPage.SetActive (true);                                      // ShopPage

        UpdateAllValues ();                                                             // Update all shop page values
        AllBuyCosts ();                                                                 // Setting all buy cost texts

        CheckShopPageIAP (MyGameConstants.reachedShopPage);                             // Check Shop Page IAP

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("NeedMoreGold_Popup_BuyNow_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Need More Gold Popup Close Button Click.
    /// </summary>
    public void NeedMoreGold_Close_Click ()
    {
        MyGameConstants.needMoreGoldPopup.SetActive (false);                            // Need More Gold popup false
        GamePlayManagerScript.Instance.mainCamera.SetActive (false);                    // MainCam false
        MyGameConstants.UpgradePage.SetActive (true);                                   // UpgradePage true

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("NeedMoreGold_Popup_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Multiplayer Info Popup OK Button Click.
    /// </summary>
    public void MultiplayerInfoOKBtn ()
    {
        MyGameConstants.GamePlayPage.SetActive (true);
        MyGameConstants.multiplayerInfoPopup.SetActive (false);
        Invoke ("GamePlayDelay", 0.75f);
    }

    /// <summary>
    /// Multiplayer Unlocked Info Popup OK Button Click.
    /// </summary>
    public void MultiplayerUnlockedInfoOKBtn ()
    {
        MyGameConstants.GamePlayPage.SetActive (true);
        MyGameConstants.multiplayerUnlockedInfoPopup.SetActive (false);
        Invoke ("GamePlayDelay", 0.75f);
    }

    /// <summary>
    /// GamePlayDelay.
    /// </summary>
    void GamePlayDelay ()
    {
        GamePlayManagerScript.Instance.gameStatus = GameStatus.GamePlay;
    }

    /// <summary>
    /// Checks the Shop Page IAP.
    /// </summary>
    public void CheckShopPageIAP (int reachedCount)
    {
        if (ServerDataHandler.Instance && (ServerDataHandler.Instance.BaseData != null) && ServerDataHandler.Instance.BaseData.SpecialOffers.ShopSpecialOffer.isAvailable
            && (reachedCount > 0) && (reachedCount % 3 == 0))
        {
            PluginManager.Instance.SetProductText (20, specialPackGoldCost, PluginManager.InAppPriceType.Normal);
            Invoke ("ShowShoPageSpecialPack", 2f);
        }
    }

    /// <summary>
    /// Shows the Sho page special pack.
    /// </summary>
    void ShowShoPageSpecialPack ()
    {
        MyGameConstants.specialPackOfGold.SetActive (true);

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Showing_ShopPage_SpecialPack_Popup");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Sho the page special pack Buy Clicked.
    /// </summary>
    public void ShoPageSpecialPackBuyClick ()
    {
        if (PluginManager.Instance)     // If present
        {
            PluginManager.Instance.PurchaseProduct (20, PluginManager.InAppPriceType.Subscription);
        }

        MyGameConstants.specialPackOfGold.SetActive (false);                                                        // Off Window

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("ShopPage_SpecialPack_Buy_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Sho the page special pack Close Clicked.
    /// </summary>
    public void ShoPageSpecialPackCloseClick ()
    {
        MyGameConstants.specialPackOfGold.SetActive (false);                                                        // Off Window

        if (AnalyticsHandler_CaltaVo.Instance)      // If present
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("ShopPage_SpecialPack_Close_Button");   // Report setLog event to analytics
        }
    }

    /// <summary>
    /// Shows the gold adding effect.
    /// </summary>
    /// <param name="currentText">Current text.</param>
    /// <param name="gold">Gold.</param>
    public void ShowGoldAddingEffect (Text currentText, int gold)
    {
        if (currentText != null)
        {
            currentGoldText = currentText;

            iTween.ValueTo (currentText.gameObject,
                iTween.Hash ("from", (MyGameConstants.GetTotalGold () - gold), "to", (MyGameConstants.GetTotalGold ()), "time", 1,
                    "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "CurrentValueUpdateText",
                    "onupdatetarget", this.gameObject, "oncomplete", "OnValueToComplete", "oncompletetarget", this.gameObject));
        }
    }

    /// <summary>
    /// Currents the value update text.
    /// </summary>
    /// <param name="updateValue">Update value.</param>
    public void CurrentValueUpdateText (int updateValue)
    {
        currentGoldText.text = string.Empty + updateValue;
    }

#endregion
}
