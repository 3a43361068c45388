/*
 * Rewards from the menu: the spin wheel and the cards.
 */
using Xunit;

/// <summary>
/// The gold totals in these tests imply 500 gold after ToMenu: 750 after the mega gold sector, 500
/// after the extra spin, which adds none, and 600 after the card worth 100.
/// </summary>
public class RewardTests : GameTest
{
	// Seeds of the stand-in's Random whose spin stops on the mega gold and the extra-spin sectors.
	const int MegaGoldSeed = 3, ExtraSpinSeed = 10;

	/// <summary>
	/// Opens the wheel page, spins and waits 10 seconds for the wheel to stop, then returns the
	/// wheel's script from the spin wheel page so the test can read its buttons and animations.
	/// </summary>
	static SpinWheelControllerScript Spin (int seed)
	{
		Run ("click UIManager.Menu_SpinWheelBtn_Click");
		// Seeding after the page opens and just before SpinClick ties the sector to the seed
		// alone, whatever random draws the menu made earlier.
		UnityEngine.Random.InitState (seed);
		Run ("click SpinWheelControllerScript.SpinClick", "wait 10");
		return GameScene.Loading.spinWheelPage.GetComponent<SpinWheelControllerScript> ();
	}

	[Fact]
	public void TheSpinWheelGivesItsSectorsRewardThenLocksUntilAVideoGivesASpin ()
	{
		ToMenu ();
		SpinWheelControllerScript wheel = Spin (MegaGoldSeed);
		Assert.True (wheel.megaGoldAnim.activeSelf);
		Assert.True (wheel.rewardClaimBtn.activeSelf);

		// Claim is clicked twice, yet the total must be 750 and not 1000, so the second click must
		// not pay the sector again.
		Run ("click SpinWheelControllerScript.RewardClaimClick", "click SpinWheelControllerScript.RewardClaimClick", "wait 1.5");
		Assert.Equal (750, Data.TotalGold);
		Assert.True (Shown (MyGameConstants.MenuPage));

		// After a relaunch the lock must survive: no claim button, a timer under 24 hours and a
		// disabled spin button, until GetFreeSpinClick turns the spin back on.
		Relaunch ();
		Assert.Contains ("not on the screen", Printed.By ("click SpinWheelControllerScript.RewardClaimClick"));
		Run ("click UIManager.Menu_SpinWheelBtn_Click");
		wheel = GameScene.Loading.spinWheelPage.GetComponent<SpinWheelControllerScript> ();
		Assert.Contains ("spinWheelPage: spinBtnTimerText 23:59:", Screen);
		Assert.Contains ("SpinClick is not enabled", Printed.By ("click SpinWheelControllerScript.SpinClick"));
		Assert.Equal (750, Data.TotalGold);
		Run ("click SpinWheelControllerScript.GetFreeSpinClick");
		Assert.True (wheel.spinBtn.enabled);
	}

	[Fact]
	public void AnExtraSpinBringsBackTheSpinAndBackButtons ()
	{
		ToMenu ();
		SpinWheelControllerScript wheel = Spin (ExtraSpinSeed);
		Assert.True (wheel.plusOneSpinAnim.activeSelf);
		Assert.False (wheel.backBtnObj.gameObject.activeSelf);

		// The extra-spin sector hides the back button until its reward is claimed; claiming it
		// keeps the wheel page open and brings both buttons back without paying gold.
		Run ("click SpinWheelControllerScript.RewardClaimClick", "wait 1.5");
		Assert.True (Shown (MyGameConstants.SpinWheelPage));
		Assert.True (wheel.spinBtn.gameObject.activeSelf);
		Assert.True (wheel.backBtnObj.gameObject.activeSelf);
		Assert.True (wheel.spinBtn.enabled);
		Assert.Equal (500, Data.TotalGold);
	}

	[Fact]
	public void AReadyCardIsRevealedAndItsGoldClaimedWhileALockedCardShowsWhatUnlocksIt ()
	{
		ToMenu ();
		// The test reads card status as 0 locked, 1 ready to claim and 2 claimed; setting 1 here
		// is what lights card 0's glow image.
		Data.CardsStatus [0] = 1;
		CardsManagerScript cards = GameScene.Loading.achievementsPage.GetComponent<CardsManagerScript> ();
		Run ("click UIManager.Menu_CardsBtn_Click");
		Assert.True (cards.allGlowImages [0].activeSelf);
		Assert.Contains ("not on the screen", Printed.By ("click CardsManagerScript.ClaimBtnClick"));

		Run ("click CardsManagerScript.UnlockedCardClick 0", "wait 1");
		Assert.Equal ("100", cards.rewardGoldtext.text);
		// Claim is clicked twice, but the total must be 600, which is 500 plus the card's 100, so
		// the second click must not pay again.
		Run ("click CardsManagerScript.ClaimBtnClick", "click CardsManagerScript.ClaimBtnClick", "wait 1.5");
		Assert.Equal (600, Data.TotalGold);
		Assert.Contains ("totalGoldText 600", Screen);
		Assert.Contains ("not on the screen", Printed.By ("click CardsManagerScript.ClaimBtnClick"));
		Assert.Equal (2, Data.CardsStatus [0]);
		Assert.False (cards.allGlowImages [0].activeSelf);

		// Card 1 keeps status 0, so opening it shows the 20 steps and 250 gold that unlock it,
		// with no claim button and no change to the gold.
		Run ("click CardsManagerScript.UnlockedCardClick 1", "wait 1");
		Assert.True (cards.stepsTextTitle.activeSelf);
		Assert.Contains ("stepsCountText 20", Screen);
		Assert.Contains ("lockedRewardGoldText 250", Screen);
		Assert.Contains ("not on the screen", Printed.By ("click CardsManagerScript.ClaimBtnClick"));
		Assert.Equal (0, Data.CardsStatus [1]);
		Assert.Equal (600, Data.TotalGold);
		Run ("click CardsManagerScript.LockedCardStatus_OK_Btn_Click");
		Assert.DoesNotContain ("stepsCountText", Screen);
	}
}
