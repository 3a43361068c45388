/*
 * Drives a character selection page where one character model is shown at a time and arrow clicks
 * step through allCharacters. Each shown index is routed by range to a gold purchase, a timed or
 * in-app unlock, or a gameplay cage unlock, and that route sets the buy, select, available and
 * description buttons. A subscription panel sits as an extra step between indices
 * showSubscriptionValue-1 and showSubscriptionValue, tracked by the showSubscription flag. While
 * any of characters 9 to 11 is locked, a countdown from a stored first-open time unlocks
 * characters 11, 10 and 9 after one, two and three days. Half a second after opening, a discount,
 * set-of-three or set-of-one offer popup may be chosen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManagerScript : MonoBehaviour
{
	[Header("All Characters")]
	public GameObject[] allCharacters;

	[Header("All Characters Costs")]
	public int[] CharCosts;

	[Header("Single Character Purchase")]
	public GameObject [] singlecharacterBuyBtns;
	public Text [] singlecharacterBuyCosts;

	public GameObject prevArrow;
	public GameObject nextArrow;

	public GameObject darkDot;

	public GameObject glowImage;

	public Button backBtn;

	public GameObject buyBtn;
	public GameObject selectBtn;
	public GameObject availableBtn;
	public GameObject descriptionText;

	public GameObject subscriptionSetUp;

	public GameObject subscriptionSetUpBuyBtn;

	public Text CharCostText;
	public Text totalGoldText;
	public Text[]CharTimerText;
	public Text[]charUnlockAfterText;

	/// <summary>
	/// Index of the first character shown after the subscription panel; paging puts the panel
	/// between this index minus one and this index.
	/// </summary>
	public int showSubscriptionValue;

	public GameObject gorillaBg;
	/// <summary>
	/// Index of the character on screen, set by the arrow handlers and read by AvailableBtnClick
	/// and the timed unlock methods.
	/// </summary>
	int selectedCharacterIndex;
	/// <summary>
	/// Player index captured on opening, compared in BackBtnClick to decide whether the player
	/// object must be rebuilt.
	/// </summary>
	int characterIndexOnPath;

	/// <summary>
	/// Static handle set in Awake so other scripts can reach this page.
	/// </summary>
	public static UpgradeManagerScript Instance;

	private enum DotPlacement
	{
		Next,
		Prev
	}

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		// The back button stays disabled until OnBackButton runs one second later through Invoke.
		backBtn.interactable = false;

		totalGoldText.text = MyGameConstants.GetTotalGold().ToString();

		OffAllCharacters ();

		allCharacters [0].SetActive (true);
		CheckArrowsStatus ();

		CheckCharacterStatus (0);

		// These run after CheckCharacterStatus(0), so the buy button and description stay hidden
		// for the first character whatever its status check set.
		buyBtn.SetActive (false);
		descriptionText.SetActive (false);

		subscriptionSetUp.SetActive (false);
		subscriptionSetUpBuyBtn.SetActive (false);
		showSubscription = false;

		characterIndexOnPath = MyGameConstants.currentPlayerIndex;

		// The first-open time is stored only once, and CheckTimer measures every countdown from
		// it, so later openings do not restart the timers.
		if (!PlayerPrefs.HasKey ("FreeCharacterUnlockTime")) {
			PlayerPrefs.SetString ("FreeCharacterUnlockTime", DateTime.Now.ToString ());
		}

		// CheckDiscount runs half a second after opening; OnDisable clears its flags so each
		// opening evaluates the offers afresh.
		Invoke ("CheckDiscount",0.5f);
		Invoke ("OnBackButton",1f);

		// The gorilla background is visible only while character 3 is displayed.
		gorillaBg.transform.localScale = Vector3.zero;

		if (allCharacters [3].activeInHierarchy) {
			gorillaBg.transform.localScale = Vector3.one;
		}

		selectedCharacterIndex = 0;
	}

	void OnBackButton(){
		backBtn.interactable = true;
	}

	/// <summary>
	/// Both arrows are shown and the glow is placed at y 318; the first character then hides the
	/// previous arrow and lowers the glow to 260, and the last character hides the next arrow.
	/// </summary>
	void CheckArrowsStatus()
	{
		prevArrow.SetActive (true);
		nextArrow.SetActive (true);

		glowImagePos.y = 318;
		glowImage.transform.localPosition = glowImagePos;

		if (allCharacters [0].activeInHierarchy) {
			prevArrow.SetActive (false);
			glowImagePos.y = 260;
			glowImage.transform.localPosition = glowImagePos;
		} else if (allCharacters [allCharacters.Length - 1].activeInHierarchy) {
			nextArrow.SetActive (false);
		}
	}

	/// <summary>
	/// Shifts the dot 35 units from its last stored position, right for Next and left for Prev.
	/// </summary>
	void CheckDotStatus(DotPlacement dotPlacement)
	{
		if (dotPlacement == DotPlacement.Next) {
			darkDotPos.x += 35f;
		} else if (dotPlacement == DotPlacement.Prev) {
			darkDotPos.x -= 35f;
		}

		darkDot.transform.localPosition = darkDotPos;
	}

	/// <summary>
	/// Places the dot absolutely at x = -363 + 35 * index, y = -755; index 2 gives x = -293.
	/// </summary>
	void DarkDotPositionCheck(int index)
	{
		darkDotPos.x = -363;
		darkDotPos.y = -755;
		darkDotPos.x += (index * 35);
		darkDot.transform.localPosition = darkDotPos;
	}
		
		
	/// <summary>
	/// Advances one step from the active character. From the panel, the loop reaches index
	/// showSubscriptionValue-1 and shows the character after it. With showSubscriptionValue 5,
	/// paging runs 3, 4, panel, 5, 6.
	/// </summary>
	public void NextArrowClick()
	{
		
		for (int i = 0; i < allCharacters.Length; i++)
		{
			if (i == showSubscriptionValue - 1 && showSubscription) { 
				showSubscription = false;
				ShowingNextCharacter (i);
				subscriptionSetUp.SetActive (false);	
				subscriptionSetUpBuyBtn.SetActive (false);
				break;
			}
			// The last character is excluded, so Next does nothing there.
			if (allCharacters [i].activeInHierarchy && i < allCharacters.Length - 1) {
				allCharacters [i].SetActive (false); 
					// Leaving index showSubscriptionValue-1 opens the subscription panel instead
					// of the next character, leaving no character active.
					CheckShowSubscriptionNext (i);
						
					if (!showSubscription) {
						ShowingNextCharacter (i);
					}
				break;
			}
		}
	}
	/// <summary>
	/// Shows character i+1, records it as selected, refreshes buttons and arrows, and toggles the
	/// gorilla background for index 3.
	/// </summary>
	void ShowingNextCharacter(int i){
		allCharacters [i + 1].SetActive (true);
		selectedCharacterIndex = i + 1; 

		CheckCharacterStatus (i + 1);
		CheckArrowsStatus ();

		if (i + 1 == 3) {
			gorillaBg.transform.localScale = Vector3.one;
		} else {
			gorillaBg.transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Steps back one character. The loop does not break, but the newly shown character has a lower
	/// index, so later iterations find nothing active. From the panel, index showSubscriptionValue
	/// returns to showSubscriptionValue-1, and leaving character showSubscriptionValue opens the
	/// panel.
	/// </summary>
	public void PrevArrowClick()
	{
		for (int i = 0; i < allCharacters.Length; i++)
		{
			if (i == showSubscriptionValue && showSubscription) {
				showSubscription = false;
				ShowPrevCharacter (i);
				subscriptionSetUp.SetActive (false);	
				subscriptionSetUpBuyBtn.SetActive (false);
			}
			// Index 0 is excluded, so Prev does nothing on the first character.
			if (allCharacters [i].activeInHierarchy && i > 0) {

				allCharacters [i].SetActive (false);

					CheckShowSubscriptionPrev (i);
						
					if (!showSubscription) {
						ShowPrevCharacter (i);
					}
			}
		}
	}
	void ShowPrevCharacter(int i){
		allCharacters [i - 1].SetActive (true);
		selectedCharacterIndex = i - 1; 

		CheckCharacterStatus (i - 1);
		CheckArrowsStatus ();

		if (i - 1 == 3) {
			gorillaBg.transform.localScale = Vector3.one;
		} else {
			gorillaBg.transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Both subscription checks hide the gorilla background, because no character is on screen
	/// while the panel is open.
	/// </summary>
	void CheckShowSubscriptionNext(int index){
		if (index == showSubscriptionValue - 1) {
			showSubscription = true;
			subscriptionSetUp.SetActive (true);	
			subscriptionSetUpBuyBtn.SetActive (true);
			gorillaBg.transform.localScale = Vector3.zero;
		}
	}

	void CheckShowSubscriptionPrev(int index){
		if (index == showSubscriptionValue) {
			showSubscription = true;
			subscriptionSetUp.SetActive (true);	
			subscriptionSetUpBuyBtn.SetActive (true);
			gorillaBg.transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Routes by index: 0 to 8 are bought with gold, 9 to 11 unlock by timer or in-app purchase,
	/// and 12 to 21 are cage characters unlocked in gameplay. Any other index changes no buttons.
	/// </summary>
	void CheckCharacterStatus(int index)
	{
		if (index <= 8) {
			PurchaseUnlockCharacters (index);
		} else if (index > 8 && index <= 11) {
			TimerUnlockCharacters (index);
		} else if (index > 11 && index <= 21) {
			CageUnlockCharacters (index);
		}
	}

	/// <summary>
	/// A status of 1 means owned; an owned character shows select if it is already the current
	/// player, otherwise available.
	/// </summary>
	public void PurchaseUnlockCharacters(int charNum)
	{
		if (GameDataHandler.Instance.GameData.CharacterStatus [charNum] == 1) {
			
			BuyCharacterSelected (charNum);
		} else {
			
			BuyCharacters (charNum);
		}
	}
	public void TimerUnlockCharacters(int charNum)
	{
		if (GameDataHandler.Instance.GameData.CharacterStatus [charNum] == 1) {
			
			TimerCharacterSelected (charNum);
		} else {
			
			TimerCharacters (charNum);
		}
	}
	public void CageUnlockCharacters(int charNum)
	{
		// Cage characters read a separate status array, with the index offset by
		// MyGameConstants.TotalCharacters.
		if (GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus [charNum - MyGameConstants.TotalCharacters] == 1) {
			CageCharacterSelected (charNum);
		} else {
			CageCharacters ();
		}
	}

	void OffAllCharacters()
	{
		for (int i = 0; i < allCharacters.Length; i++) {
			allCharacters [i].SetActive (false);
		}
	}

	void Update()
	{
		// The countdown runs each frame only while at least one of characters 9, 10 and 11 is
		// still locked.
		if(GameDataHandler.Instance.GameData.CharacterStatus[9] == 0 || GameDataHandler.Instance.GameData.CharacterStatus[10] == 0 || GameDataHandler.Instance.GameData.CharacterStatus[11] == 0)
			CheckTimer ();
	}

	public void ShopBtnclick()
	{
		// The incremented count is passed to CheckShopPageIAP below.
		MyGameConstants.reachedShopPage++;

		MyGameConstants.inUpgradePage = true;

		GamePlayManagerScript.Instance.mainCamera.SetActive (true);

		MyGameConstants.UpgradePage.SetActive (false);
		MyGameConstants.ShopPage.SetActive (true);

		UIManager.Instance.UpdateAllValues ();
		UIManager.Instance.AllBuyCosts ();
		UIManager.Instance.CheckShopPageIAP (MyGameConstants.reachedShopPage);

		if (AnalyticsHandler_CaltaVo.Instance)
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("UpgradePage_Shop_Button");
	}

	public void BackBtnClick ()
	{
		showSubscription = false;

		// If AvailableBtnClick changed the player during this visit, the spawn position is saved,
		// the old player's children are removed and the object is destroyed, and CreatePlayer runs
		// 0.25 seconds later.
		if (MyGameConstants.currentPlayerIndex != characterIndexOnPath) {
			MyGameConstants.currentBeforeTheme = null;

			GamePlayManagerScript.Instance.playerSpawnPos = GamePlayManagerScript.Instance.currentPlayer.transform.position;
			GamePlayManagerScript.Instance.RemovingAllChildsOfCurrentPlayer ();
			Destroy (GamePlayManagerScript.Instance.currentPlayer);
			GamePlayManagerScript.Instance.Invoke ("CreatePlayer", 0.25f);

		}

		GamePlayManagerScript.Instance.mainCamera.SetActive (true);

		MyGameConstants.UpgradePage.SetActive (false);

		// Returns to the page matching the game state, and the level fail and versus results pages
		// also show the mini banner. Any other state activates no page here.
		if (GamePlayManagerScript.Instance.gameStatus == GameStatus.Menu) {

			MyGameConstants.MenuPage.SetActive (true);
		} else if (GamePlayManagerScript.Instance.gameStatus == GameStatus.LevelFail) {

			MyGameConstants.LevelFailPage.SetActive (true);

			if (AdmobHandler_CaltaVo.Instance)
				AdmobHandler_CaltaVo.Instance.ShowMiniBannerView ();
		} else if (GamePlayManagerScript.Instance.gameStatus == GameStatus.VersusModeResults) {

			MyGameConstants.VersusModeResultsPage.SetActive (true);

			if (AdmobHandler_CaltaVo.Instance)
				AdmobHandler_CaltaVo.Instance.ShowMiniBannerView ();
		}

		MyGameConstants.inUpgradePage = false;

		if (AnalyticsHandler_CaltaVo.Instance)
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("UpgradePage_Back_Button");
	}

	/// <summary>
	/// Remembers the shown index for BuyClick and shows the gold price from CharCosts.
	/// </summary>
	void BuyCharacters(int index)
	{
		currentCharacterIndex = index;

		selectBtn.SetActive (false);
		availableBtn.SetActive (false);
		buyBtn.SetActive (true);
		descriptionText.SetActive (false);

		CharCostText.text = CharCosts [index].ToString ();
	}
	void CageCharacters()
	{
		buyBtn.SetActive (false);
		availableBtn.SetActive (false);
		descriptionText.SetActive (true);
		selectBtn.SetActive (false);
	}
	/// <summary>
	/// Hides the shared buttons, since the per-slot buy buttons handle these characters; price
	/// labels are written only when an InappPurchaseHandler instance exists.
	/// </summary>
	void TimerCharacters(int index)
	{
		buyBtn.SetActive (false);
		availableBtn.SetActive (false);
		descriptionText.SetActive (false);
		selectBtn.SetActive (false);

		if (InappPurchaseHandler.Instance) {
			if (index == 9) {
				PluginManager.Instance.SetProductText (11, singlecharacterBuyCosts [0],PluginManager.InAppPriceType.Normal);
			} else if (index == 10) {
				PluginManager.Instance.SetProductText (12, singlecharacterBuyCosts [1],PluginManager.InAppPriceType.Normal);
			} else if (index == 11) {
				PluginManager.Instance.SetProductText (13, singlecharacterBuyCosts [2],PluginManager.InAppPriceType.Normal);
			}
		}
	}

	void BuyCharacterSelected(int index)
	{
		if (index == MyGameConstants.currentPlayerIndex) {
			selectBtn.SetActive (true);
			availableBtn.SetActive (false);
		} else {
			selectBtn.SetActive (false);
			availableBtn.SetActive (true);
		}
		buyBtn.SetActive (false);
		descriptionText.SetActive (false);
	}
	void CageCharacterSelected(int index)
	{
		if (index == MyGameConstants.currentPlayerIndex) {
			selectBtn.SetActive (true);
			availableBtn.SetActive (false);
		} else {
			selectBtn.SetActive (false);
			availableBtn.SetActive (true);
		}
		descriptionText.SetActive (false);
		buyBtn.SetActive (false);
	}

	/// <summary>
	/// Besides setting the button state, an owned timed character hides its slot's countdown, label
	/// and buy button.
	/// </summary>
	void TimerCharacterSelected(int index)
	{
		if (index == MyGameConstants.currentPlayerIndex) {
			selectBtn.SetActive (true);
			availableBtn.SetActive (false);
		} else {
			selectBtn.SetActive (false);
			availableBtn.SetActive (true);
		}
		descriptionText.SetActive (false);
		buyBtn.SetActive (false);

		if (index == 9) {
			CharTimerText [0].gameObject.SetActive (false);
			charUnlockAfterText [0].gameObject.SetActive (false);
			singlecharacterBuyBtns [0].SetActive (false);
		} else if (index == 10) {
			CharTimerText [1].gameObject.SetActive (false);
			charUnlockAfterText [1].gameObject.SetActive (false);
			singlecharacterBuyBtns [1].SetActive (false);
		} else if (index == 11) {
			CharTimerText [2].gameObject.SetActive (false);
			charUnlockAfterText [2].gameObject.SetActive (false);	
			singlecharacterBuyBtns [2].SetActive (false);
		}
	}

	/// <summary>
	/// Acts only on the index stored by BuyCharacters. With a cost of 5000 and 3200 gold, no gold
	/// is spent, and the popup one second later reports 1800 needed.
	/// </summary>
	public void BuyClick()
	{
		for (int i = 0; i < MyGameConstants.TotalCharacters; i++) 
		{
			if (i == currentCharacterIndex) {
				if (MyGameConstants.GetTotalGold() >= CharCosts [i]) {
					// Deducts the gold and sets ownership in GameData, then refreshes the header
					// label from the new total.
					GameDataHandler.Instance.GameData.TotalGold = MyGameConstants.GetTotalGold() - CharCosts [i];
					GameDataHandler.Instance.GameData.CharacterStatus [i] = 1;		
					buyBtn.SetActive (false);
					availableBtn.SetActive (true);
					UIManager.Instance.ShowCustomToastMessage ("Character Unlocked Successfully !");
					totalGoldText.text = MyGameConstants.GetTotalGold().ToString ();
				} else {
					UIManager.Instance.ShowCustomToastMessage ("Not Having Enough Gold !");

					currentCharCost = CharCosts [i];
					Invoke ("ShowNeedMoreCoinsPopup", 1f);
				}
			}
		}

		if (AnalyticsHandler_CaltaVo.Instance)
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("UpgradePage_Buy_Button");
	}

	int currentCharacterIndex;
	int currentCharCost;

	/// <summary>
	/// The shortfall is computed from the gold held when the popup opens, and the upgrade page is
	/// hidden behind it.
	/// </summary>
	void ShowNeedMoreCoinsPopup(){
		UIManager.Instance.needMoreGoldCoinsText.text = (currentCharCost - MyGameConstants.GetTotalGold()).ToString();

		GamePlayManagerScript.Instance.mainCamera.SetActive (true);
		MyGameConstants.UpgradePage.SetActive (false);

		MyGameConstants.needMoreGoldPopup.SetActive (true);
	}

	/// <summary>
	/// Makes the character on screen the current player; BackBtnClick then sees the change and
	/// rebuilds the player.
	/// </summary>
	public void AvailableBtnClick()
	{
		availableBtn.SetActive (false);
		selectBtn.SetActive (true);


		MyGameConstants.currentPlayerIndex = selectedCharacterIndex;
		MyGameConstants.CurrentPlayerValue = MyGameConstants.currentPlayerIndex;

		if (AnalyticsHandler_CaltaVo.Instance)
			AnalyticsHandler_CaltaVo.Instance.SetReachedPage("UpgradePage_Available_Button");
	}

	/// <summary>
	/// Countdowns target 72, 48 and 24 hours for characters 9, 10 and 11. TimeSpan.Hours is the 0
	/// to 23 component, so each day band subtracts it from that day's remaining hours. For example,
	/// 5h 10m 20s elapsed shows 66:49:39 for character 9. The fields are not zero-padded.
	/// </summary>
	void CheckTimer()
	{
		differenceTime = DateTime.Now - Convert.ToDateTime (PlayerPrefs.GetString ("FreeCharacterUnlockTime"));
		if (differenceTime.Days < 1) {
			CharTimerText [0].text = (71 - differenceTime.Hours) + ":" + (59 - differenceTime.Minutes) + ":" + (59 - differenceTime.Seconds);
		} else if (differenceTime.Days >= 1 && differenceTime.Days < 2) {
			CharTimerText [0].text = (47 - differenceTime.Hours) + ":" + (59 - differenceTime.Minutes) + ":" + (59 - differenceTime.Seconds);
		} else  if (differenceTime.Days >= 2 && differenceTime.Days < 3) {
			CharTimerText [0].text = (23 - differenceTime.Hours) + ":" + (59 - differenceTime.Minutes) + ":" + (59 - differenceTime.Seconds);
		}

		if (differenceTime.Days < 1) {
			CharTimerText [1].text = (47 - differenceTime.Hours) + ":" + (59 - differenceTime.Minutes) + ":" + (59 - differenceTime.Seconds);
		} else if (differenceTime.Days >= 1 && differenceTime.Days < 2) {
			CharTimerText [1].text = (23 - differenceTime.Hours) + ":" + (59 - differenceTime.Minutes) + ":" + (59 - differenceTime.Seconds);
		}
		// Slot 2 always uses the one-day formula; it is hidden once its character unlocks after a
		// day.
		CharTimerText [2].text = (23 - differenceTime.Hours) + ":" + (59 - differenceTime.Minutes) + ":" + (59 - differenceTime.Seconds);

		// TimeSpan.Hours stays below 24, so Days decides each unlock. The early returns allow at
		// most one unlock per call, and the rest follow on later frames.
		if (differenceTime.Hours >= 24 || differenceTime.Days >= 1) {
			if (GameDataHandler.Instance.GameData.CharacterStatus [11] == 0) {
				UnlockBraveKid ();
				return;
			}
		} 
		if (differenceTime.Hours >= 48 || differenceTime.Days >= 2) {
			if (GameDataHandler.Instance.GameData.CharacterStatus [10] == 0) {
				UnlockGoldenGoat ();
				return;
			}
		} 
		if(differenceTime.Hours >= 72 || differenceTime.Days >= 3) {
			if (GameDataHandler.Instance.GameData.CharacterStatus [9] == 0) {
				UnlockSuperHero ();
			}
		} 
	}

	/// <summary>
	/// Marks character 11 owned and hides its countdown, label and buy button; the available button
	/// appears only if that character is on screen.
	/// </summary>
	public void UnlockBraveKid()
	{
		GameDataHandler.Instance.GameData.CharacterStatus [11] = 1;
		CharTimerText [2].gameObject.SetActive (false);
		charUnlockAfterText [2].gameObject.SetActive (false);
		if (selectedCharacterIndex == 11)
			availableBtn.SetActive (true);
		singlecharacterBuyBtns [2].SetActive (false);
	} 

	/// <summary>
	/// Same pattern for character 10 in slot 1.
	/// </summary>
	public void UnlockGoldenGoat()
	{
		GameDataHandler.Instance.GameData.CharacterStatus [10] = 1;
		CharTimerText [1].gameObject.SetActive (false);
		charUnlockAfterText [1].gameObject.SetActive (false);
		if (selectedCharacterIndex == 10)
			availableBtn.SetActive (true);
		singlecharacterBuyBtns [1].SetActive (false);
	} 

	/// <summary>
	/// Same pattern for character 9 in slot 0.
	/// </summary>
	public void UnlockSuperHero()
	{
		GameDataHandler.Instance.GameData.CharacterStatus [9] = 1;
		CharTimerText [0].gameObject.SetActive (false);
		charUnlockAfterText [0].gameObject.SetActive (false);
		if (selectedCharacterIndex == 9)
			availableBtn.SetActive (true);
		singlecharacterBuyBtns [0].SetActive (false);
	}

	/// <summary>
	/// Slots 0, 1 and 2 request products 11, 12 and 13, the same products whose prices
	/// TimerCharacters writes into those slots.
	/// </summary>
	public void BuySingleCharacterClick(int index)
	{
		switch (index) 
		{
		case 0:

			if (PluginManager.Instance)
				PluginManager.Instance.PurchaseProduct (11,PluginManager.InAppPriceType.Normal);
			
			if (AnalyticsHandler_CaltaVo.Instance)
				AnalyticsHandler_CaltaVo.Instance.SetReachedPage("UpgradePage_SuperHero_IAP_Buy_Button");
			
			break;
		
		case 1:

			if (PluginManager.Instance)
				PluginManager.Instance.PurchaseProduct (12,PluginManager.InAppPriceType.Normal);

			if (AnalyticsHandler_CaltaVo.Instance)
				AnalyticsHandler_CaltaVo.Instance.SetReachedPage("UpgradePage_GoldenGoat_IAP_Buy_Button");

			break;
		
		case 2:

			if (PluginManager.Instance)
				PluginManager.Instance.PurchaseProduct (13,PluginManager.InAppPriceType.Normal);

			if (AnalyticsHandler_CaltaVo.Instance)
				AnalyticsHandler_CaltaVo.Instance.SetReachedPage("UpgradePage_BraveKid_IAP_Buy_Button");

			break;
		}
	}

	/// <summary>
	/// Offers are considered only when UIManager exists and upgradeOpenedCount is a positive
	/// multiple of 3, such as 3 or 6.
	/// </summary>
	void CheckDiscount()
	{
		if (UIManager.Instance) {
			if (MyGameConstants.upgradeOpenedCount > 0 && MyGameConstants.upgradeOpenedCount % 3 == 0) {

				// The discount offer needs server common data flagging it available and not all
				// characters unlocked.
				if (ServerDataHandler.Instance && ServerDataHandler.Instance.CommonData != null && ServerDataHandler.Instance.CommonData.Discount.isAvailable && !GameDataHandler.Instance.GameData.AllCharactersUnlocked) {
					discount_On = true;
				}

				if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null && ServerDataHandler.Instance.BaseData.GameDiscount.SetOf3.isAvailable) {
					// The set-of-three offer applies while character 1, character 7 or the KNIFE
					// gameplay character is locked.
					if (GameDataHandler.Instance.GameData.CharacterStatus [1] == 0
					    || GameDataHandler.Instance.GameData.CharacterStatus [7] == 0 || GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus [(int)MyGameConstants.GamePlayCharacterId.KNIFE] == 0) {
						setOff3_On = true;
					}
				}

				if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null && ServerDataHandler.Instance.BaseData.GameDiscount.SetOf1.isAvailable) {
					if (GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus [(int)MyGameConstants.GamePlayCharacterId.SPIDERMAN] == 0) {
						setOff1_on = true;
					}
				}

				// showPopupValue 0, 1 and 2 select the discount, set-of-three and set-of-one
				// popups. With two offers available, a random value is redrawn until it avoids the
				// missing one.
				if (discount_On && setOff3_On && setOff1_on) {
					// All 3 available

					showPopupValue = UnityEngine.Random.Range (0, 3);
				} else if (!discount_On && setOff3_On && setOff1_on) {
					// only discount not available
					showPopupValue = UnityEngine.Random.Range (0, 3);
					CheckLoopForPopup_Discount ();
				} else if (discount_On && !setOff3_On && setOff1_on) {
					// only setOff3 not available
					showPopupValue = UnityEngine.Random.Range (0, 3);
					CheckLoopForPopup_SetOff3 ();
				} else if (discount_On && setOff3_On && !setOff1_on) {
					// only setOff1 not availabel

					showPopupValue = UnityEngine.Random.Range (0, 3);
					CheckLoopForPopup_SetOff1 ();
				} else if (discount_On && !setOff3_On && !setOff1_on) {
					// only discount available
					showPopupValue = 0;
				} else if (!discount_On && setOff3_On && !setOff1_on) {
					// only setOff3 availabel
					showPopupValue = 1;
				} else if (!discount_On && !setOff3_On && setOff1_on) {
					// only setOff1 availabel
					showPopupValue = 2;
				} else {
					return;
				}

				// Opening any popup resets upgradeOpenedCount to 0, so the next chance comes three
				// counts later.
				switch (showPopupValue) {
				case 0:
					MyGameConstants.upgradeOpenedCount = 0;
					UIManager.Instance.OpenDiscount_50_Popup ();
					break;

				case 1:
					MyGameConstants.upgradeOpenedCount = 0;
					UIManager.Instance.OpenSetOf_3_Popup ();
					break;

				case 2:
					MyGameConstants.upgradeOpenedCount = 0;
					UIManager.Instance.OpenSetOf_1_Popup ();
					break;

				default:
					break;
				}
			}
		}
	}

	/// <summary>
	/// Redraws recursively while the value names the unavailable offer; each draw has a
	/// two-in-three chance of ending the recursion.
	/// </summary>
	void CheckLoopForPopup_Discount(){
		if (showPopupValue == 0) {
			showPopupValue = UnityEngine.Random.Range (0, 3);
			CheckLoopForPopup_Discount ();
		} 
	}

	void CheckLoopForPopup_SetOff3(){
		if (showPopupValue == 1) {
			showPopupValue = UnityEngine.Random.Range (0, 3);
			CheckLoopForPopup_SetOff3 ();
		} 
	}

	void CheckLoopForPopup_SetOff1(){
		if (showPopupValue == 2) {
			showPopupValue = UnityEngine.Random.Range (0, 3);
			CheckLoopForPopup_SetOff1 ();
		} 
	}

	/// <summary>
	/// The offer flags are set to true only in CheckDiscount, so clearing them here lets the next
	/// opening recompute them.
	/// </summary>
	void OnDisable() {
		discount_On = false;
		setOff3_On = false;
		setOff1_on = false;
	}

	bool discount_On;
	bool setOff3_On;
	bool setOff1_on;
	int showPopupValue;

	bool showSubscription;

	private Vector3 glowImagePos;
	private Vector3 darkDotPos;

	/// <summary>
	/// Elapsed time since the stored first-open time, rewritten on each CheckTimer call.
	/// </summary>
	private System.TimeSpan differenceTime;
}
