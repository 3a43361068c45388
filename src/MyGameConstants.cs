/*
 * Holds game-wide static state shared by the scripts: an enum for the cage order,
 * PlayerPrefs key names, flags and counters, references to UI pages, and helpers that read
 * and change the gold, key, shield and hint totals kept in GameDataHandler's GameData. All fields
 * are static, so every script sees the same values and a change made anywhere is seen everywhere.
 * The resource helpers can show a toast through UIManager when asked.
 */
using UnityEngine;

public enum CageOrder
{
    First,
	Second,
	Third,
	Fourth,
	Fifth,
	Sixth,
	Seventh,
	Eight,
	Nineth,
	Tenth
}

public class MyGameConstants : MonoBehaviour
{
	/// <summary>
	/// Key names for PlayerPrefs; CurrentPlayerIndex is read below and LevelFailCount is read in
	/// PreLevelFailScript.
	/// </summary>
	public const string AudioStatus = "AudioStatus";
    public const string LevelfailPageReachedCount = "LevelfailPageReachedCount";
    public const string DieCount = "DieCount";
	public const string DailyBonusCurrentTime = "DailyBonusCurrentTime";
	public const string DailyBonusCurrentDay = "DailyBonusCurrentDay";
    public const string LevelFailCount="LevelFailCount";
    public const string SpinTime = "SpinTime";
    public const string SpinButton="SpinButton";
    public const string FreeCharacterUnlockTime="FreeCharacterUnlockTime";
	public const string LevelFillImageValue="LevelFillImageValue";
    public const string LANGUAGE_INDEX = "LanguageIndex";
    public const string VibrateStatus="VibrateStatus";
    public const string CurrentPlayerIndex = "CurrentPlayerIndex";
    public const string FirstPlay = "FirstPlay";
    public const string IntroCompleted = "IntroCompleted";
    public const string CameraTutorial = "CameraTutorial";

	public static ThemeType themeType;

    public static CageOrder cageOrder;

    public static int TotalInGameAchievements=10,TotalCharacters=12,GamePlayUnlockTotalCharacters=10,TotalFailTypes=20;
	public static int currentColumnsInTheme;
	public static int currentSteps;
    public static int currentGoldEarned;

    public static int versusModePlayerSteps,versusModeOpponentSteps;
    public static int versusModeBetAmount;

	public static int[] RewardGold = {5,10,25,50};
	public static int[] BoosterSteps = {2,3,5};

    public static int currentThemeIndex;
    public static string currentThemeName;

	public static int currentPlayerIndex;

    public static int currentOpponentIndex;

    public static int preLevelfailCount;
	public static int upgradeOpenedCount,levelFailIAPShownCount,menuIAPShownCount,showingMenuCount;
    public static int reachedShopPage;

    public static bool fromInGameShopPage;
    public static bool unlockingInProgress;
	public static bool startPlay,freeGiftState,dailyBonusOn,freeGiftIsReady,showCountDown;

    public static bool inUpgradePage;
    public static bool inLevelFailPage;

    public static bool inVersusModeLevelFailPage;

	public static bool killedByStatue;

	public static bool statueState,collectedBooster,collectedKey,movePlayerInBoosterState,doNotKillPlayer;

    public static bool canVibrateDevice;

    public static float xAngle = 0;
	public static float yAngle = 0;

    public static bool inVersusMode;
    public static bool playerWon;

    public static bool showingRateShare;
    public static bool showingUnlockAll;
    public static bool showingMenuIAP;

    public static bool canShowSubscription;
    public static bool inTutorial;

    /// <summary>
    /// Both are set when the player enters a theme trigger; currentBeforeTheme trails currentTheme
    /// so that the previous theme's tiles can be switched off on a change.
    /// </summary>
    public static GameObject currentBeforeTheme;
    public static GameObject currentTheme;

    public static Vector3 startPos,endPos;
    /// <summary>
    /// Chooses whether the save-me page offers the key option or the shield option.
    /// </summary>
    public static bool showKeyBtnInSaveMe;

	//------
	public static GameObject MenuPage,GamePlayPage,UpgradePage,LevelFailPage,PreLevelFailPage,GamePlayshopPage,GamePlayUnlockingCharacterPage,GamePlayGiftBoxPage,SettingsPage,PausePage;
    /// <summary>
    /// Page and popup references start null and must be assigned before any SetActive call on them.
    /// </summary>
    public static GameObject FirstFreeGiftPopup,FirstFreeGiftRewardPopup,CharUnlockFreeGiftPopup,CharUnlockFreeGiftRewardPopup,HowToPlayPopup,ShopPage,UnlockAllCharactersPopup,DailyBonusPopup,ResetCheckPointPopup,SpinWheelPage,ChangeLangugagePage,AchievementsPage,Discount_50_PopUp,SetOff_3_PopUp,SetOff_1_PopUp;
	public static GameObject VersusModePage,VersusModeResultsPage,VersusModeEntryPage,VersusModeLockedPage,VersusModeExitPage;
    public static GameObject ratePopup, sharePopup;
    public static GameObject keys10Pack,shields10Pack,hints10Pack,keysshieldsHintsPack;
    public static GameObject subscriptionPopup;
    public static GameObject needMoreGoldPopup,introPopup,multiplayerInfoPopup,multiplayerUnlockedInfoPopup;
    public static GameObject cameraTutorial;

    public static GameObject specialPackOfGold;
    //-----------------
    public static void AddGold(int gold, bool showToast = false)
	{
		// Zero and negative amounts are ignored, so this never lowers the total; for example, 40
		// gold plus 25 gives 65, with an optional toast.
		if (gold>0)
		{
			GameDataHandler.Instance.GameData.TotalGold=GetTotalGold()+gold;

            if (showToast)
                UIManager.Instance.ShowCustomToastMessage(gold + " Gold Added Successfully !");
		}
	}

	public static void SubtractGold(int gold)
	{
		// When the balance is short, nothing changes and no signal is returned: with 10 gold,
		// subtracting 25 leaves 10.
		if (GetTotalGold()>=gold)
		{
			GameDataHandler.Instance.GameData.TotalGold=GetTotalGold()-gold;
		}
	}

	public static int GetTotalGold()
	{
		return GameDataHandler.Instance.GameData.TotalGold;
	}

	public static int CurrentPlayerValue{
		get{
			// Returns 0 when no index has been saved yet.
			return PlayerPrefs.GetInt(CurrentPlayerIndex, 0);
		}
		set{
			PlayerPrefs.SetInt(CurrentPlayerIndex, value);
		}
	}
	public static int GetHighestSteps()
	{
		return GameDataHandler.Instance.GameData.HighestSteps;
	}
    public static void MoreGamesClick()
    {
        if(PluginManager.Instance)
        PluginManager.Instance.MoreGames();
    }

    public static void RateGameClick()
    {
        if (PluginManager.Instance)
            PluginManager.Instance.RateUS();
    }

	public static void AddKeys(int keyNo,bool showToast = false)
	{
		// Unlike AddGold there is no sign check, so a negative count lowers the total; the toast
		// shows only for positive counts and uses the singular for exactly one, as in 1 Key versus
		// 3 Keys.
		GameDataHandler.Instance.GameData.TotalKeys +=keyNo;

        if (showToast && keyNo>0)
            if (keyNo > 1)
                UIManager.Instance.ShowCustomToastMessage(keyNo + " Keys Added Successfully !");
            else
                UIManager.Instance.ShowCustomToastMessage(keyNo + " Key Added Successfully !");
    }

	public static int GetTotalKeys()
	{
		return GameDataHandler.Instance.GameData.TotalKeys;
	}

    public static int GetTotalShield()
	{
		return GameDataHandler.Instance.GameData.TotalShields;
	}

	public static void AddShield(int shieldNo,bool showToast = false)
	{
		// Same rules as AddKeys: any sign is added, and the toast shows only for positive counts,
		// with singular or plural wording.
		GameDataHandler.Instance.GameData.TotalShields+=shieldNo;

        if (showToast && shieldNo > 0)
            if (shieldNo > 1)
                UIManager.Instance.ShowCustomToastMessage(shieldNo + " Shields Added Successfully !");
            else
                UIManager.Instance.ShowCustomToastMessage(shieldNo + " Shield Added Successfully !");
    }
	
	public static void AddHint(int hintNo,bool showToast = false)
	{
		// Follows the AddKeys pattern for hints.
		GameDataHandler.Instance.GameData.TotalHints+=hintNo;

        if (showToast && hintNo > 0)
            if (hintNo > 1)
                UIManager.Instance.ShowCustomToastMessage(hintNo + " Hints Added Successfully !");
            else
                UIManager.Instance.ShowCustomToastMessage(hintNo + " Hint Added Successfully !");
    }

	public static int GetTotalHints()
	{
		return GameDataHandler.Instance.GameData.TotalHints;
	}

	public enum CharacterId
	{
		DARKCHOCOLATE = 3
	}

	public enum GamePlayCharacterId
	{
		SAW_PRO,
		KNIFE,
		WOLF,
		TASMANIAN_DEVIL,
		SHARK,
		MILITARY,
		COWBOY,
		FIREMAN,
		SPIDERMAN,
		HULK
	}

}
