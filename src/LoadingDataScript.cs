/*
 * Sets up the scene at startup. Awake copies every page and popup reference into static
 * MyGameConstants fields so other scripts can reach them. It also writes default settings to
 * PlayerPrefs when they are missing and applies the saved sound, vibration and tutorial choices.
 * Start runs after every Awake and checks the timed first and character gifts against their saved
 * start times. It then applies the all-characters unlock and keeps the screen awake. Gift and
 * unlock state lives in GameDataHandler.Instance.GameData, which must exist by the time Start
 * runs.
 */
using UnityEngine;

public class LoadingDataScript : MonoBehaviour 
{
	[Header("All Pages")]
	public GameObject menuPage;
	public GameObject gamePlayPage;
	public GameObject upgradePage;
	public GameObject levelFailPage;
	public GameObject preLevelFailPage;
	public GameObject gamePlayShopPage;
	public GameObject gamePlayUnlockingCharacterPage;
	public GameObject gamePlayGiftBoxPage;
	public GameObject settingsPage;
	public GameObject pausePage;
	public GameObject firstFreeGiftPopup;
	public GameObject firstFreeGiftRewardPopup;
	public GameObject charUnlockFreeGiftPopup;
	public GameObject charUnlockFreeGiftRewardPopup;
	public GameObject howToPlayPopup;
	public GameObject shopPage;
	public GameObject unlockAllCharactersPopup;
	public GameObject dailyBonusPopup;
	public GameObject resetCheckPointPopup;
	public GameObject spinWheelPage;
	public GameObject changeLanguagePage;
	public GameObject achievementsPage;
	public GameObject discount_50_PopUp;
	public GameObject setOF_3_PopUp;
	public GameObject setOF_1_PopUp;
	public GameObject versusModePage;
	public GameObject versusModeResultsPage;
	public GameObject versusModeEntryPage;
	public GameObject versusModeLockedPage;
	public GameObject versusModeExitPage;
	public GameObject ratePopup;
	public GameObject sharePopup;
	public GameObject keys10Pack;
	public GameObject shields10Pack;
	public GameObject hints10Pack;
	public GameObject keysshieldsHintsPack;
    public GameObject subscriptionPopup;
    public GameObject needMoreGoldPopup;
    public GameObject introPopup;

    //Multiplayer
    public GameObject multiplayerInfoPopup;
    public GameObject multiplayerUnlockedInfoPopup;


    public GameObject cameraTutorial;
    public GameObject specialPackOfGold;

    private System.TimeSpan differenceFirstGift;
	private System.TimeSpan differenceCharGift;
	
	/// <summary>
	/// This runs in Awake so the static page references are set before any Start method elsewhere
	/// reads them.
	/// </summary>
	void Awake () 
	{
		MyGameConstants.MenuPage = menuPage;
		MyGameConstants.GamePlayPage = gamePlayPage;
		MyGameConstants.UpgradePage = upgradePage;
		MyGameConstants.LevelFailPage = levelFailPage;
		MyGameConstants.PreLevelFailPage = preLevelFailPage;
		MyGameConstants.GamePlayshopPage = gamePlayShopPage;
		MyGameConstants.GamePlayUnlockingCharacterPage = gamePlayUnlockingCharacterPage;
		MyGameConstants.GamePlayGiftBoxPage = gamePlayGiftBoxPage;
		MyGameConstants.SettingsPage = settingsPage;
		MyGameConstants.PausePage = pausePage;
		MyGameConstants.FirstFreeGiftPopup = firstFreeGiftPopup;
		MyGameConstants.FirstFreeGiftRewardPopup = firstFreeGiftRewardPopup;
		MyGameConstants.CharUnlockFreeGiftPopup = charUnlockFreeGiftPopup;
		MyGameConstants.CharUnlockFreeGiftRewardPopup = charUnlockFreeGiftRewardPopup;
		MyGameConstants.HowToPlayPopup = howToPlayPopup;
		MyGameConstants.ShopPage = shopPage;
		MyGameConstants.UnlockAllCharactersPopup = unlockAllCharactersPopup;
		MyGameConstants.DailyBonusPopup = dailyBonusPopup;
		MyGameConstants.ResetCheckPointPopup = resetCheckPointPopup;
		MyGameConstants.SpinWheelPage = spinWheelPage;
		MyGameConstants.ChangeLangugagePage = changeLanguagePage;
		MyGameConstants.AchievementsPage = achievementsPage;
		MyGameConstants.Discount_50_PopUp = discount_50_PopUp;
		MyGameConstants.SetOff_3_PopUp = setOF_3_PopUp;
		MyGameConstants.SetOff_1_PopUp = setOF_1_PopUp;		
		MyGameConstants.VersusModePage = versusModePage;
		MyGameConstants.VersusModeResultsPage = versusModeResultsPage;
		MyGameConstants.VersusModeEntryPage = versusModeEntryPage;
		MyGameConstants.VersusModeLockedPage = versusModeLockedPage;
		MyGameConstants.VersusModeExitPage = versusModeExitPage;
		MyGameConstants.ratePopup = ratePopup;
		MyGameConstants.sharePopup = sharePopup;
		MyGameConstants.keys10Pack = keys10Pack;
		MyGameConstants.shields10Pack = shields10Pack;
		MyGameConstants.hints10Pack = hints10Pack;
		MyGameConstants.keysshieldsHintsPack = keysshieldsHintsPack;
        MyGameConstants.subscriptionPopup = subscriptionPopup;
        MyGameConstants.needMoreGoldPopup = needMoreGoldPopup;
        MyGameConstants.introPopup = introPopup;

        MyGameConstants.multiplayerInfoPopup = multiplayerInfoPopup;
        MyGameConstants.multiplayerUnlockedInfoPopup = multiplayerUnlockedInfoPopup;

        MyGameConstants.cameraTutorial = cameraTutorial;
        MyGameConstants.specialPackOfGold = specialPackOfGold;

        // Defaults are written only when a key is missing, so saved player choices are never
        // overwritten here.
        if (!PlayerPrefs.HasKey ("AudioStatus"))
		{
			PlayerPrefs.SetString ("AudioStatus", "true");
		} 

		if(!PlayerPrefs.HasKey("LevelfailPageReachedCount"))
		{
			PlayerPrefs.SetInt("LevelfailPageReachedCount", 0);
		}
		
		if(!PlayerPrefs.HasKey("LevelFailCount"))
		{
			PlayerPrefs.SetInt("LevelFailCount", 0);
		}
		
		if(!PlayerPrefs.HasKey("LevelFillImageValue"))
		{
			PlayerPrefs.SetInt("LevelFillImageValue", 0);
		}
		if(!PlayerPrefs.HasKey("VibrateStatus"))
		{
			PlayerPrefs.SetString("VibrateStatus","true");
		}

		// Any stored value other than the exact string true pauses all audio through the global
		// AudioListener.
		if((PlayerPrefs.GetString("AudioStatus")) == "true")
		{
            AudioListener.pause = false;
        } 
		else 
		{
			AudioListener.pause = true;
        }
		
		// Only the exact strings true or false change canVibrateDevice; any other value leaves its
		// current setting.
		if((PlayerPrefs.GetString("VibrateStatus")) == "true")
		{
			MyGameConstants.canVibrateDevice = true;
		}
		else if((PlayerPrefs.GetString("VibrateStatus")) == "false")
		{
			MyGameConstants.canVibrateDevice = false;
		}

		// An existing FirstPlay key is set to false before the next check reads it.
		if(PlayerPrefs.HasKey("FirstPlay"))
		{
			PlayerPrefs.SetString("FirstPlay", "false");
		}
		
		// canShowSubscription is raised only when FirstPlay reads true; the menu page reads this
		// flag on enable and then clears it.
		if(PlayerPrefs.GetString("FirstPlay") == "true")
		{
			MyGameConstants.canShowSubscription = true;
		}


        if(!PlayerPrefs.HasKey("CameraTutorial"))
		{
			PlayerPrefs.SetString("CameraTutorial", "false");
		}

        // Only a stored true turns the tutorial flag off; the default written above leaves
        // inTutorial as it is.
        if(PlayerPrefs.GetString ("CameraTutorial") == "true")
		{
			MyGameConstants.inTutorial = false;
		}

		MyGameConstants.currentPlayerIndex = MyGameConstants.CurrentPlayerValue;
	}

	void Start () 
	{
		// The stored string false marks a timer that has not started. Any other value must parse
		// as a date, or Convert.ToDateTime throws a FormatException.
		if(!GameDataHandler.Instance.GameData.FirstGiftCurrentTime.Equals("false"))
		{
			if(!GameDataHandler.Instance.GameData.FirstFreeGiftClaimed)
			{
				differenceFirstGift = System.DateTime.Now - System.Convert.ToDateTime(GameDataHandler.Instance.GameData.FirstGiftCurrentTime);
				
				// For 25 elapsed hours, Days is 1 and the popup shows; at 23 hours neither test
				// passes.
				if(differenceFirstGift.Hours >= 24 || differenceFirstGift.Days >= 1)
				{
					MyGameConstants.FirstFreeGiftRewardPopup.SetActive(true);
					MyGameConstants.MenuPage.SetActive(false);
					MyGameConstants.DailyBonusPopup.SetActive(false);

					// The gift is marked claimed as soon as it is shown, and the guard above then
					// keeps this popup from opening on later launches.
					GameDataHandler.Instance.GameData.FirstFreeGiftClaimed = true;
					MyGameConstants.freeGiftIsReady = true;
				}
			}
		}

		// This check runs after the first gift, so when both are ready this popup is the one left
		// open and the first gift popup opened above is hidden.
		if(!GameDataHandler.Instance.GameData.CharGiftCurrentTime.Equals("false"))
		{
			// The gift is offered only while the DARKCHOCOLATE character is still locked, with
			// status 0.
			if(!GameDataHandler.Instance.GameData.CharGiftClaimed && GameDataHandler.Instance.GameData.CharacterStatus[(int) MyGameConstants.CharacterId.DARKCHOCOLATE] == 0)
			{
				differenceCharGift = System.DateTime.Now - System.Convert.ToDateTime(GameDataHandler.Instance.GameData.CharGiftCurrentTime);
				
				// The gift is ready after six hours: 7 hours 30 minutes gives Hours 7, and 1 day 2
				// hours passes through Days, but 5 hours 59 minutes passes neither test.
				if(differenceCharGift.Hours >= 6 || differenceCharGift.Days >= 1)
				{
					MyGameConstants.CharUnlockFreeGiftRewardPopup.SetActive(true);
					MyGameConstants.MenuPage.SetActive(false);
					MyGameConstants.DailyBonusPopup.SetActive(false);
					MyGameConstants.FirstFreeGiftRewardPopup.SetActive(false);
					GameDataHandler.Instance.GameData.CharGiftClaimed = true;
				}
			}
		}

		if(GameDataHandler.Instance && GameDataHandler.Instance.GameData.AllCharactersUnlocked)
		{
			// While AllCharactersUnlocked is set, every status is forced back to 1 on each start.
			for(int i = 0; i < MyGameConstants.TotalCharacters; i++)
			{
				GameDataHandler.Instance.GameData.CharacterStatus[i] = 1;
			}

			for(int i = 0; i < MyGameConstants.GamePlayUnlockTotalCharacters; i++)
			{
				GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[i] = 1;
			}
		}

        // Keeps the device screen from dimming or locking while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
