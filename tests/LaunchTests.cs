/*
 * The first launch, the daily bonus and the saved data across launches.
 */
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void FirstLaunchClaimsTheDailyBonusThenAnotherLaunchOpensTheMenuAndKeepsTheGold ()
	{
		// A fresh data folder means a first launch. The bonus popup covers the menu, and only day
		// 1's claim button is interactable, so the click on day 2 is refused.
		Assert.True (Shown (MyGameConstants.DailyBonusPopup));
		Assert.False (Shown (MyGameConstants.MenuPage));
		Assert.True (UIManager.Instance.allClaimButtons [0].GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.False (UIManager.Instance.allClaimButtons [1].GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.Contains ("UIManager.DailyBonusClaimBtn_Click 1 is not enabled", Printed.By ("click UIManager.DailyBonusClaimBtn_Click 1"));
		Assert.Equal (0, Data.TotalGold);

		Run ("click UIManager.DailyBonusClaimBtn_Click 0", "wait 2");
		Assert.Equal (500, Data.TotalGold);
		Assert.True (Shown (MyGameConstants.MenuPage));
		Assert.True (Shown (MyGameConstants.introPopup));

		// Relaunch quits and launches again on the same folder. The 500 gold must come back from
		// the saved data, and the bonus popup must not show again.
		Relaunch ();
		Assert.True (Shown (MyGameConstants.MenuPage));
		Assert.False (Shown (MyGameConstants.DailyBonusPopup));
		Assert.Equal (500, Data.TotalGold);
	}
}
