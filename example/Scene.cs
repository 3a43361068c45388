/*
 * Builds the game's scene in code, as the Unity scene holds it: the manager objects with their
 * scripts, the pages and popups of LoadingDataScript with their page scripts (pages start
 * inactive), and the world (World.cs). Every other inspector field left unassigned gets a blank
 * placeholder of its type, arrays at the length the scripts index; a placeholder that the UI of a
 * page shows (a text, a button) sits on that page, under the panel or button that the game shows it
 * with, and a text that two scripts hold for one place is one text. Each button is wired to the handler it calls,
 * and the language page's dropdown holds the language names. The scene is built under an
 * inactive root and woken at once, so every Awake sees its fields set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
	/// <summary>The replacement for the game's server data, copied beside the program.</summary>
	public static string ServerDataAddress = System.IO.Path.Combine (AppContext.BaseDirectory, "stubs", "ServerData.json");

	public static GameObject Root;
	public static LoadingDataScript Loading;

	/// <summary>Array lengths the scripts index (Script.field); other arrays get one entry.</summary>
	static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int> {
		{ "MenuPageAnimationScript.allGlowImages", 4 },
		{ "UpgradeManagerScript.allCharacters", 22 },
		{ "UpgradeManagerScript.singlecharacterBuyBtns", 3 },
		{ "UpgradeManagerScript.singlecharacterBuyCosts", 3 },
		{ "UpgradeManagerScript.CharTimerText", 3 },
		{ "UpgradeManagerScript.charUnlockAfterText", 3 },
		{ "CardsManagerScript.lockedImages", 32 },
		{ "CardsManagerScript.allCards", 32 },
		{ "CardsManagerScript.allCardsBG", 32 },
		{ "CardsManagerScript.allGlowImages", 32 },
		{ "CardsManagerScript.allRewardIcons", 32 },
		{ "CardsManagerScript.allCharNameTexts", 10 },
		{ "LevelFailPageScript.allButtonGlowImages", 4 },
		{ "VersusModeResultsPageScript.allButtonGlowImages", 4 },
		{ "MultiLangugaePageOpen.allTickMarks", 17 },
		{ "IntroPageManager.allIcons", 9 },
		{ "ImageObserver.sourceSprites", 17 },
		{ "SpriteeObserver.sourceSprites", 17 },
		{ "UIManager.allClaimButtons", 7 },
		{ "UIManager.dayEffects", 7 },
		{ "UIManager.levelFillImages", 5 },
		{ "UIManager.tutorialTexts", 5 },
		{ "UIManager.watchVideoRewardBtnTexts", 3 },
		{ "UIManager.cageCharacterNames", 10 },
		{ "UIManager.cageCharacterPowers", 10 },
		{ "UIManager.cageUnlockCharactersAllImages", 10 },
		{ "UIManager.buyTexts", 9 },
		{ "AudioManager.characterAudioSource", 22 },
		{ "GamePlayManagerScript.deadTexts", 20 },
		{ "GamePlayManagerScript.goldEffects", 4 },
		{ "GamePlayManagerScript.failEffects", 2 },
	};

	/// <summary>Components that placeholder objects of these fields (Script.field) carry.</summary>
	static readonly Dictionary<string, Type> placeholderComponents = new Dictionary<string, Type> {
		{ "UIManager.allClaimButtons", typeof (Button) },
		{ "MenuPageAnimationScript.nativeShareBtn", typeof (Animator) },
		{ "SpinWheelControllerScript.spinWheel", typeof (Image) },
		{ "SpinWheelControllerScript.pointer", typeof (Image) },
		{ "SpinWheelControllerScript.centerImage", typeof (Image) },
		{ "SpinWheelControllerScript.allObjs", typeof (Image) },
	};

	/// <summary>The page script each page of LoadingDataScript carries.</summary>
	static readonly Dictionary<string, Type[]> pageScripts = new Dictionary<string, Type[]> {
		{ "menuPage", new [] { typeof (Button), typeof (MenuPageAnimationScript) } },
		{ "upgradePage", new [] { typeof (UpgradeManagerScript) } },
		{ "achievementsPage", new [] { typeof (CardsManagerScript) } },
		{ "levelFailPage", new [] { typeof (LevelFailPageScript) } },
		{ "versusModeResultsPage", new [] { typeof (VersusModeResultsPageScript) } },
		{ "preLevelFailPage", new [] { typeof (PreLevelFailScript) } },
		{ "spinWheelPage", new [] { typeof (SpinWheelControllerScript) } },
		{ "changeLanguagePage", new [] { typeof (MultiLangugaePageOpen), typeof (SelectLanguageHandler) } },
		{ "introPopup", new [] { typeof (IntroPageManager) } },
		{ "versusModeEntryPage", new [] { typeof (VersusModeEntryPopupScript) } },
	};

	/// <summary>
	/// The buttons a player presses, as the scene wires them: the page (a field of
	/// LoadingDataScript) that holds the button, the handler (Script.Method, with the int it passes
	/// or a range a-b of them) and, where a script holds the button's object or its Button, that
	/// field (an array indexed by the int); without a field the button is an object of its own on
	/// the page. A field named here sits on that page.
	/// </summary>
	static readonly string[,] buttons = {
		{ "dailyBonusPopup", "UIManager.DailyBonusClaimBtn_Click 0-6", "UIManager.allClaimButtons" },
		{ "firstFreeGiftRewardPopup", "UIManager.FirstFreeGiftRewardClaimBtn_Click", "" },
		{ "charUnlockFreeGiftRewardPopup", "UIManager.CharGiftRewardClaimBtn_Click", "" },
		{ "introPopup", "IntroPageManager.TapToContinueClick", "" },
		{ "menuPage", "UIManager.Menu_TapToPlay_Click", "LoadingDataScript.menuPage" },
		{ "menuPage", "UIManager.Menu_UpgradeBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_FacebookShareBtn_Click", "MenuPageAnimationScript.facebookShareBtn" },
		{ "menuPage", "UIManager.Menu_InstaShareBtn_Click", "MenuPageAnimationScript.instaShareBtn" },
		{ "menuPage", "UIManager.Menu_NativeShare_Click", "MenuPageAnimationScript.nativeShareBtn" },
		{ "menuPage", "UIManager.Menu_SettingsBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_LeaderboardsBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_AchievementsBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_ShopBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_CardsBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_MoreGamesBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_SpinWheelBtn_Click", "" },
		{ "menuPage", "UIManager.Menu_ChangeLangugage_Click", "" },
		{ "menuPage", "UIManager.Menu_VersusModeBtn_Click", "" },
		{ "cameraTutorial", "UIManager.TutorialTapToContinue_Click", "" },
		{ "gamePlayPage", "UIManager.GamePlay_PauseBtn_Click", "UIManager.gamePlayBackBtn" },
		{ "gamePlayPage", "UIManager.GamePlay_HintBtn_Click", "UIManager.gamePlayHintBtn" },
		{ "pausePage", "UIManager.Pause_ResumeBtn_Click", "" },
		{ "pausePage", "UIManager.Pause_RestartBtn_Click", "" },
		{ "pausePage", "UIManager.Pause_SettingsBtn_Click", "" },
		{ "settingsPage", "UIManager.Settings_BackBtn_Click", "" },
		{ "settingsPage", "UIManager.Settings_SoundBtn_Click", "" },
		{ "settingsPage", "UIManager.Settings_VibrateBtn_Click", "" },
		{ "settingsPage", "UIManager.Settings_RemoveAds_Click", "" },
		{ "settingsPage", "UIManager.Settings_NativeShare_Click", "" },
		{ "settingsPage", "UIManager.Settings_HowToPlay_Click", "" },
		{ "settingsPage", "UIManager.Settings_PrivacyPolicy_Click", "" },
		{ "settingsPage", "UIManager.Settings_ResetCheckPoints_Click", "" },
		{ "resetCheckPointPopup", "UIManager.ResetCheckPoint_Yes_Click", "" },
		{ "resetCheckPointPopup", "UIManager.ResetCheckPoint_Close_Click", "" },
		{ "howToPlayPopup", "UIManager.HowToPlayPage_LetsPlay_Click", "" },
		{ "howToPlayPopup", "UIManager.HowToPlayPage_ShareWithFriendsBtn_Click", "" },
		{ "preLevelFailPage", "UIManager.PreLevelFailUseKeysBtn_Click", "UIManager.preLevelFailUseKeyBtn" },
		{ "preLevelFailPage", "UIManager.PreLevelFailUseShieldsBtn_Click", "UIManager.preLevelFailUseShieldBtn" },
		{ "preLevelFailPage", "UIManager.PreLevelFail_Video_Click", "PreLevelFailScript.videoBtn" },
		{ "preLevelFailPage", "UIManager.PreLevelFailClose_Click", "" },
		{ "gamePlayShopPage", "UIManager.GamePlayshopPage_BuyKeys_Click", "" },
		{ "gamePlayShopPage", "UIManager.GamePlayshopPage_BuyShields_Click", "" },
		{ "gamePlayShopPage", "UIManager.GamePlayshopPage_BuyHints_Click", "" },
		{ "gamePlayShopPage", "UIManager.GamePlayshopPage_Close_Click", "" },
		{ "levelFailPage", "UIManager.LevelFail_Restart_Click", "UIManager.restartBtn" },
		{ "levelFailPage", "UIManager.LevelFail_2X_Click", "UIManager.doubleRewardBtn" },
		{ "levelFailPage", "UIManager.LevelFail_WatchVideoReward_Click", "UIManager.watchVideoRewardBtn" },
		{ "levelFailPage", "UIManager.LevelFail_TwitterShare_Click", "LevelFailPageScript.twittershareBtn" },
		{ "levelFailPage", "UIManager.LevelFail_InstaShare_Click", "LevelFailPageScript.instaShareBtn" },
		{ "levelFailPage", "UIManager.LevelFail_Uprade_Click", "" },
		{ "levelFailPage", "UIManager.LevelFail_Rate_Click", "" },
		{ "levelFailPage", "UIManager.LevelFail_Store_Click", "" },
		{ "unlockAllCharactersPopup", "UIManager.UnlockAllCharacters_BuyBtn_Click", "" },
		{ "unlockAllCharactersPopup", "UIManager.UnlockAllCharacters_CloseBtn_Click", "" },
		{ "gamePlayUnlockingCharacterPage", "UIManager.CharacterPage_YesBtn_Click", "" },
		{ "gamePlayUnlockingCharacterPage", "UIManager.CharacterPage_NoBtn_Click", "" },
		{ "gamePlayGiftBoxPage", "UIManager.GiftPage_YesBtn_Click", "" },
		{ "multiplayerInfoPopup", "UIManager.MultiplayerInfoOKBtn", "" },
		{ "multiplayerUnlockedInfoPopup", "UIManager.MultiplayerUnlockedInfoOKBtn", "" },
		{ "firstFreeGiftPopup", "UIManager.FirstFreeGiftClaimBtn_Click", "" },
		{ "firstFreeGiftPopup", "UIManager.FirstFreeGiftCloseBtn_Click", "" },
		{ "charUnlockFreeGiftPopup", "UIManager.CharUnlockGiftClaimBtn_Click", "" },
		{ "charUnlockFreeGiftPopup", "UIManager.CharUnlockFreeGiftCloseBtn_Click", "" },
		{ "shopPage", "UIManager.ShopBuy_Click 0-8", "" },
		{ "shopPage", "UIManager.ShopPageBackBtn_Click", "" },
		{ "specialPackOfGold", "UIManager.ShoPageSpecialPackBuyClick", "" },
		{ "specialPackOfGold", "UIManager.ShoPageSpecialPackCloseClick", "" },
		{ "upgradePage", "UpgradeManagerScript.PrevArrowClick", "UpgradeManagerScript.prevArrow" },
		{ "upgradePage", "UpgradeManagerScript.NextArrowClick", "UpgradeManagerScript.nextArrow" },
		{ "upgradePage", "UpgradeManagerScript.BuyClick", "UpgradeManagerScript.buyBtn" },
		{ "upgradePage", "UpgradeManagerScript.AvailableBtnClick", "UpgradeManagerScript.availableBtn" },
		{ "upgradePage", "UpgradeManagerScript.BuySingleCharacterClick 0-2", "UpgradeManagerScript.singlecharacterBuyBtns" },
		{ "upgradePage", "UIManager.ShowSubscriptionPopup", "UpgradeManagerScript.subscriptionSetUpBuyBtn" },
		{ "upgradePage", "UpgradeManagerScript.ShopBtnclick", "" },
		{ "upgradePage", "UpgradeManagerScript.BackBtnClick", "UpgradeManagerScript.backBtn" },
		{ "needMoreGoldPopup", "UIManager.NeedMoreGold_Buy_Click", "" },
		{ "needMoreGoldPopup", "UIManager.NeedMoreGold_Close_Click", "" },
		{ "discount_50_PopUp", "UIManager.Discount_50_Popup_Buy_Click", "" },
		{ "discount_50_PopUp", "UIManager.Discount_50_Popup_Close_Click", "" },
		{ "setOF_3_PopUp", "UIManager.SetOf_3_Popup_Buy_Click", "" },
		{ "setOF_3_PopUp", "UIManager.SetOf_3_Popup_Close_Click", "" },
		{ "setOF_1_PopUp", "UIManager.SetOf_1_Popup_Buy_Click", "" },
		{ "setOF_1_PopUp", "UIManager.SetOf_1_Popup_Close_Click", "" },
		{ "achievementsPage", "CardsManagerScript.UnlockedCardClick 0-31", "CardsManagerScript.allCards" },
		{ "achievementsPage", "CardsManagerScript.LockedCardStatus_OK_Btn_Click", "CardsManagerScript.lockedCardStatusImage" },
		{ "achievementsPage", "CardsManagerScript.ClaimBtnClick", "CardsManagerScript.claimBtnSet" },
		{ "achievementsPage", "CardsManagerScript.OkBtnclick", "CardsManagerScript.okBtnSet" },
		{ "achievementsPage", "CardsManagerScript.BackBtnclick", "" },
		{ "spinWheelPage", "SpinWheelControllerScript.SpinClick", "SpinWheelControllerScript.spinBtn" },
		{ "spinWheelPage", "SpinWheelControllerScript.GetFreeSpinClick", "SpinWheelControllerScript.getFreeSpinBtn" },
		{ "spinWheelPage", "SpinWheelControllerScript.RewardClaimClick", "SpinWheelControllerScript.rewardClaimBtn" },
		{ "spinWheelPage", "SpinWheelControllerScript.BackClick", "SpinWheelControllerScript.backBtnObj" },
		{ "changeLanguagePage", "MultiLangugaePageOpen.SelectBtn_Click 0-16", "" },
		{ "changeLanguagePage", "MultiLangugaePageOpen.CloseClick", "" },
		{ "versusModeLockedPage", "UIManager.VersusModeLockedPage_OKBtn_Click", "" },
		{ "versusModeEntryPage", "VersusModeEntryPopupScript.PlusBtn_Click", "VersusModeEntryPopupScript.plusBtn" },
		{ "versusModeEntryPage", "VersusModeEntryPopupScript.MinusBtn_Click", "VersusModeEntryPopupScript.minusBtn" },
		{ "versusModeEntryPage", "VersusModeEntryPopupScript.StartBtn_Click", "" },
		{ "versusModeEntryPage", "VersusModeEntryPopupScript.CloseBtn_Click", "" },
		{ "versusModePage", "UIManager.VersusMode_BackBtn_Click", "" },
		{ "versusModeExitPage", "UIManager.VersusMode_ExitPage_ExitBtn_Click", "" },
		{ "versusModeExitPage", "UIManager.VersusMode_ExitPage_Close_Click", "" },
		{ "versusModeResultsPage", "UIManager.VersusMode_Results_RestartBtn_Click", "" },
		{ "versusModeResultsPage", "UIManager.VersusMode_Uprade_Click", "" },
		{ "versusModeResultsPage", "UIManager.VersusMode_Rate_Click", "" },
		{ "versusModeResultsPage", "UIManager.VersusMode_TwitterShare_Click", "VersusModeResultsPageScript.twittershareBtn" },
		{ "versusModeResultsPage", "UIManager.VersusMode_InstaShare_Click", "VersusModeResultsPageScript.instaShareBtn" },
		{ "versusModeResultsPage", "UIManager.VersusMode_Results_Store_Click", "" },
		{ "ratePopup", "UIManager.RatePopupRateBtnClick", "" },
		{ "ratePopup", "UIManager.RatePopupCloseBtnClick", "" },
		{ "sharePopup", "UIManager.SharePopupShareBtnClick", "" },
		{ "sharePopup", "UIManager.SharePopupCloseBtnClick", "" },
		{ "keys10Pack", "UIManager.Keys10PackBuyClick", "" },
		{ "keys10Pack", "UIManager.Keys10PackCloseClick", "" },
		{ "shields10Pack", "UIManager.Shields10PackBuyClick", "" },
		{ "shields10Pack", "UIManager.Shields10PackCloseClick", "" },
		{ "hints10Pack", "UIManager.Hints10PackBuyClick", "" },
		{ "hints10Pack", "UIManager.Hints10PackCloseClick", "" },
		{ "keysshieldsHintsPack", "UIManager.KeysShieldsHintsPackBuyClick", "" },
		{ "keysshieldsHintsPack", "UIManager.KeysShieldsHintsPackCloseClick", "" },
		{ "subscriptionPopup", "UIManager.SubscriptionWeeklyBuyClick", "" },
		{ "subscriptionPopup", "UIManager.SubscriptionMonthlyBuyClick", "" },
		{ "subscriptionPopup", "UIManager.SubscriptionYearlyBuyClick", "" },
		{ "subscriptionPopup", "UIManager.SubscriptionCloseClick", "" },
	};

	/// <summary>
	/// The other texts of the managers' scripts, and arrays of objects of which one shows, that sit on a page, by their fields' comments and
	/// the handlers that show them: page, fields. The fields of a page's own script sit on its page.
	/// </summary>
	static readonly string[,] pageFields = {
		{ "dailyBonusPopup", "UIManager.dayEffects UIManager.totalGoldText UIManager.totalKeysText UIManager.totalShieldText" },
		{ "gamePlayPage", "UIManager.gamePlayStepsCount UIManager.gamePlayGoldCount UIManager.gamePlayHintTextValue UIManager.currentLevelValue "
			+ "UIManager.levelUpValue UIManager.levelFillImages" },
		{ "cameraTutorial", "UIManager.tutorialTexts" },
		{ "preLevelFailPage", "UIManager.preLevelFailTotalKeysValue UIManager.preLevelFailTotalShieldsValue" },
		{ "gamePlayUnlockingCharacterPage", "UIManager.cageCharacterNames UIManager.cageCharacterPowers" },
		{ "firstFreeGiftPopup", "UIManager.firstFreeGiftTimerText" },
		{ "charUnlockFreeGiftPopup", "UIManager.charUnlockFreeGiftTimerText" },
		{ "shopPage", "UIManager.buyTexts UIManager.shopPageTotalGoldText UIManager.shopTotalKeysText UIManager.shopTotalShieldText" },
		{ "gamePlayShopPage", "UIManager.gamePlayShoPageKeysText UIManager.gamePlayShoPageShieldText UIManager.gamePlayShoPageHintText" },
		{ "unlockAllCharactersPopup", "UIManager.unlockAllcharactersPageBuyText" },
		{ "discount_50_PopUp", "UIManager.discount_50_Off_OldPrice_Text UIManager.discount_50_Off_NewPrice_Text" },
		{ "setOF_3_PopUp", "UIManager.setOff_3_Price_Text" },
		{ "setOF_1_PopUp", "UIManager.setOff_1_Price_Text" },
		{ "versusModePage", "UIManager.youStepsText UIManager.cpuStepsText GamePlayManagerScript.yourTurnText" },
		{ "ratePopup", "UIManager.rateDescription" },
		{ "sharePopup", "UIManager.shareDescription" },
		{ "keys10Pack", "UIManager.keys10PackCost" },
		{ "shields10Pack", "UIManager.shields10PackCost" },
		{ "hints10Pack", "UIManager.hints10PackCost" },
		{ "keysshieldsHintsPack", "UIManager.keysShieldsHintsPackCost" },
		{ "subscriptionPopup", "UIManager.subscriptionWeeklyCost UIManager.subscriptionMonthlyCost UIManager.subscriptionYearlyCost" },
		{ "specialPackOfGold", "UIManager.specialPackGoldCost" },
		{ "needMoreGoldPopup", "UIManager.needMoreGoldCoinsText" },
	};

	/// <summary>
	/// The texts and buttons that the game shows and hides with a panel or a button, as the code
	/// that shows them tells: that object's field, the fields under it.
	/// </summary>
	static readonly string[,] underFields = {
		{ "CardsManagerScript.animImage", "CardsManagerScript.claimBtnSet CardsManagerScript.okBtnSet CardsManagerScript.rewardGoldtext" },
		{ "CardsManagerScript.lockedCardStatusImage", "CardsManagerScript.stepsCountText CardsManagerScript.lockedRewardGoldText CardsManagerScript.allCharNameTexts" },
		{ "CardsManagerScript.backgroundImage", "CardsManagerScript.animPageTotalGold" },
		{ "UpgradeManagerScript.buyBtn", "UpgradeManagerScript.CharCostText" },
		{ "LevelFailPageScript.surpassedText", "LevelFailPageScript.percentText" },
		{ "UIManager.watchVideoRewardBtn", "UIManager.watchVideoRewardBtnTexts" },
		{ "SpinWheelControllerScript.spinBtn", "SpinWheelControllerScript.spinBtnText SpinWheelControllerScript.spinBtnTimerText" },
	};

	/// <summary>Texts that two scripts hold for one place on the screen: the text's field, the other field that points to it.</summary>
	static readonly string[,] sameTexts = {
		{ "UpgradeManagerScript.totalGoldText", "UIManager.upgradePageTotalGoldText" },
		{ "LevelFailPageScript.currentGoldText", "UIManager.levelFailCurrentGoldText" },
		{ "MenuPageAnimationScript.menuTotalGold", "UIManager.menuTotalGold" },
	};

	/// <summary>Texts that follow the language: page, key.</summary>
	static readonly string[,] languageTexts = {
		{ "menuPage", "PLAY" },
		{ "settingsPage", "SETTINGS" },
		{ "shopPage", "SHOP" },
	};

	/// <summary>
	/// Starts the game: the scene is built and woken, and the first frame runs.
	/// </summary>
	public static void Build ()
	{
		Root = new GameObject ("Scene");
		Root.SetActive (false);

		Manager (typeof (GameDataHandler));
		Manager (typeof (ServerDataHandler)).GetComponent<ServerDataHandler> ().serverDataAddress = ServerDataAddress;
		Manager (typeof (LanguageHandler));
		Manager (typeof (AudioManager));
		Manager (typeof (UnityAnalyticsHandler_CaltaVo));
		Manager (typeof (AnalyticsHandler_CaltaVo));
		Manager (typeof (AdmobHandler_CaltaVo));
		Manager (typeof (InappPurchaseHandler));
		Manager (typeof (BridgeManager_Caltavo));
		Manager (typeof (GooglePlayGamesHandler));
		Manager (typeof (CaltaVoLibHandler_CaltaVo));
		Manager (typeof (LocalNotificationHandler_CaltaVo));
		Manager (typeof (PluginManager));
		FogController fog = Manager (typeof (FogController)).GetComponent<FogController> ();
		fog.allColorHexCodes = fog.allColorHexCodesWaterFall = fog.allColorHexCodesForest = new [] { "#8FA3B0" };
		fog.allLightColorHexCodes = fog.allLightColorHexCodesWaterFall = fog.allLightColorHexCodesForest = new [] { "#D8D0C0" };
		UIManager ui = Manager (typeof (UIManager)).GetComponent<UIManager> ();
		GamePlayManagerScript gm = Manager (typeof (GamePlayManagerScript)).GetComponent<GamePlayManagerScript> ();
		World.Build (gm, ui, Root.transform);

		Loading = Manager (typeof (LoadingDataScript)).GetComponent<LoadingDataScript> ();
		Transform canvas = Child ("Canvas", Root.transform).transform;
		foreach (FieldInfo field in typeof (LoadingDataScript).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType != typeof (GameObject))
				continue;
			GameObject page = Child (field.Name, canvas);
			page.SetActive (false);
			if (pageScripts.TryGetValue (field.Name, out Type[] scripts))
				foreach (Type script in scripts)
					page.AddComponent (script);
			field.SetValue (Loading, page);
		}
		for (int i = 0; i < languageTexts.GetLength (0); i++) {
			GameObject label = Child (languageTexts [i, 1], Page (languageTexts [i, 0]).transform);
			UITextObserver observer = label.AddComponent<UITextObserver> ();
			observer.key = languageTexts [i, 1];
			observer.textHolder = label.AddComponent<Text> ();
		}

		UpgradeManagerScript upgrade = Loading.upgradePage.GetComponent<UpgradeManagerScript> ();
		upgrade.CharCosts = new [] { 0, 1000, 2000, 3000, 5000, 7500, 10000, 15000, 20000 };
		// The subscription card comes after the characters that are bought (0-11), before the caged ones.
		upgrade.showSubscriptionValue = 12;
		Dictionary<string, Transform> places = new Dictionary<string, Transform> ();
		for (int i = 0; i < pageFields.GetLength (0); i++)
			foreach (string key in pageFields [i, 1].Split (' '))
				places [key] = Page (pageFields [i, 0]).transform;
		for (int i = 0; i < buttons.GetLength (0); i++)
			if (buttons [i, 2] != "")
				places [buttons [i, 2]] = Page (buttons [i, 0]).transform;
		FillPlaceholders (Root.transform, places);
		for (int i = 0; i < sameTexts.GetLength (0); i++)
			Field (sameTexts [i, 1], out Component script).SetValue (script, Value (sameTexts [i, 0]));
		for (int i = 0; i < underFields.GetLength (0); i++) {
			Transform panel = Place (Value (underFields [i, 0]));
			foreach (string key in underFields [i, 1].Split (' ')) {
				object value = Value (key);
				foreach (object part in value as Array ?? new [] { value })
					Place (part).SetParent (panel, false);
			}
		}
		// The timed characters' buy button (with its cost), timer and unlock text sit on their character's panel.
		for (int i = 0; i < 3; i++) {
			foreach (Component part in new Component[] { upgrade.singlecharacterBuyBtns [i].transform, upgrade.CharTimerText [i], upgrade.charUnlockAfterText [i] })
				part.transform.SetParent (upgrade.allCharacters [9 + i].transform, false);
			upgrade.singlecharacterBuyCosts [i].transform.SetParent (upgrade.singlecharacterBuyBtns [i].transform, false);
		}
		WireButtons ();
		LanguageDropdown (Loading.changeLanguagePage.GetComponent<SelectLanguageHandler> ().dropDownListMultiLanguage);
		VersusModeResultsPageScript results = Loading.versusModeResultsPage.GetComponent<VersusModeResultsPageScript> ();
		results.titleWonText.text = "You won";
		results.titleLostText.text = "You lost";

		Root.SetActive (true);
		PlayerLoop.Frame ();
	}

	/// <summary>A button the scene wires: its Button and what pressing it calls.</summary>
	public struct Wired
	{
		public Button button;
		public Action press;
	}

	/// <summary>The scene's buttons by handler: "Script.Method" or "Script.Method int".</summary>
	public static readonly Dictionary<string, Wired> Buttons = new Dictionary<string, Wired> ();

	/// <summary>Whether an object is on the screen: active, and neither it nor a parent scaled to nothing.</summary>
	public static bool Shown (GameObject obj)
	{
		if (!obj.activeInHierarchy)
			return false;
		for (Transform t = obj.transform; t != null; t = t.parent)
			if (t.localScale.x == 0f && t.localScale.y == 0f)
				return false;
		return true;
	}

	static GameObject Page (string field) => (GameObject)typeof (LoadingDataScript).GetField (field).GetValue (Loading);

	static Component Script (string type) => Root.GetComponentsInChildren (typeof (UIManager).Assembly.GetType (type), true) [0];

	/// <summary>A field of the scene's scripts, "Script.field", and the script that holds it.</summary>
	static FieldInfo Field (string key, out Component script)
	{
		string[] parts = key.Split ('.');
		script = Script (parts [0]);
		return script.GetType ().GetField (parts [1]);
	}

	static object Value (string key) => Field (key, out Component script).GetValue (script);

	static Transform Place (object obj) => obj is Component component ? component.transform : ((GameObject)obj).transform;

	/// <summary>Wires each button of the table to its handler, on the object a script holds or on one of its own.</summary>
	static void WireButtons ()
	{
		for (int i = 0; i < buttons.GetLength (0); i++) {
			string[] handler = buttons [i, 1].Split (' '), range = handler.Length > 1 ? handler [1].Split ('-') : null;
			string[] target = handler [0].Split ('.');
			Component script = Script (target [0]);
			MethodInfo method = script.GetType ().GetMethod (target [1]);
			int first = range == null ? 0 : int.Parse (range [0]), last = range == null ? 0 : int.Parse (range [range.Length - 1]);
			object value = buttons [i, 2] == "" ? null : Value (buttons [i, 2]);
			for (int n = first; n <= last; n++) {
				object held = value is Array array ? array.GetValue (n) : value;
				GameObject obj = held is Component component ? component.gameObject : held as GameObject ?? Child (target [1], Page (buttons [i, 0]).transform);
				object[] argument = range == null ? null : new object[] { n };
				Buttons [handler [0] + (range == null ? "" : " " + n)] = new Wired {
					button = obj.GetComponent<Button> () ?? obj.AddComponent<Button> (),
					press = () => method.Invoke (script, argument)
				};
			}
		}
	}

	/// <summary>The language page's dropdown: the language names of Languages.tsv in the order of the index, and its caption.</summary>
	static void LanguageDropdown (Dropdown dropdown)
	{
		dropdown.captionText = Child ("Caption", dropdown.transform).AddComponent<Text> ();
		foreach (string name in System.IO.File.ReadLines (System.IO.Path.Combine (AppContext.BaseDirectory, "Languages.tsv")).First ().Split ('\t').Skip (1))
			dropdown.options.Add (new Dropdown.OptionData { text = name });
		dropdown.RefreshShownValue ();
	}

	static GameObject Manager (Type script)
	{
		GameObject obj = Child (script.Name, Root.transform);
		obj.AddComponent (script);
		return obj;
	}

	static GameObject Child (string name, Transform parent)
	{
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (parent, false);
		return obj;
	}

	/// <summary>
	/// Gives every unassigned inspector field of the scene's scripts a blank placeholder of its
	/// type: objects and components on new objects, arrays at their known length, empty strings,
	/// lists and data classes, as Unity's serializer leaves them.
	/// </summary>
	public static void FillPlaceholders (Transform root, Dictionary<string, Transform> places)
	{
		Transform holder = Child ("Placeholders", root).transform, canvas = Loading.menuPage.transform.parent;
		Queue<MonoBehaviour> scripts = new Queue<MonoBehaviour> (root.GetComponentsInChildren<MonoBehaviour> (true));
		while (scripts.Count > 0) {
			MonoBehaviour script = scripts.Dequeue ();
			Type type = script.GetType ();
			if (type.Assembly != typeof (UIManager).Assembly)
				continue;
			for (Type t = type; t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					if (!field.IsPublic && field.GetCustomAttribute<SerializeField> () == null)
						continue;
					object value = field.GetValue (script);
					if (value is UnityEngine.Object obj ? obj != null : value != null)
						continue;
					string key = type.Name + "." + field.Name;
					Transform place = places.TryGetValue (key, out Transform page) ? page : script.transform.parent == canvas ? script.transform : holder;
					object blank = Blank (field.FieldType, key, key, place);
					if (blank is MonoBehaviour added)
						scripts.Enqueue (added);
					if (blank != null)
						field.SetValue (script, blank);
				}
		}
	}

	static object Blank (Type type, string key, string name, Transform holder)
	{
		if (type == typeof (string))
			return "";
		if (type == typeof (GameObject)) {
			GameObject obj = Child (name, holder);
			if (placeholderComponents.TryGetValue (key, out Type component))
				obj.AddComponent (component);
			return obj;
		}
		if (type == typeof (Transform))
			return Child (name, holder).transform;
		if (typeof (Component).IsAssignableFrom (type))
			return Child (name, holder).AddComponent (type);
		if (type.IsArray) {
			Type element = type.GetElementType ();
			Array array = Array.CreateInstance (element, arrayLengths.TryGetValue (key, out int length) ? length : 1);
			if (!element.IsValueType)
				for (int i = 0; i < array.Length; i++)
					array.SetValue (Blank (element, key, name + "_" + i, holder), i);
			return array;
		}
		if (typeof (UnityEngine.Object).IsAssignableFrom (type)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (type);
			asset.name = name;
			return asset;
		}
		if (type.IsClass && type.GetConstructor (Type.EmptyTypes) != null && !typeof (Delegate).IsAssignableFrom (type))
			return Activator.CreateInstance (type);
		return null;
	}

}
