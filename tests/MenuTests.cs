/*
 * The menu's jobs: the intro, settings, languages, the games-service and share buttons, the gifts
 * at launch and the locked versus page.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>What the game prints while commands run: addresses opened, shares, service calls.</summary>
static class Printed
{
	/// <summary>
	/// Console.Out is swapped for a StringWriter while the commands run, so only their standard
	/// output is captured. Debug warnings and errors go to Console.Error and are not captured. The
	/// finally block restores the old writer even if a command throws.
	/// </summary>
	public static string By (params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			foreach (string line in lines)
				Commands.Run (line);
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void TheIntroStepsThroughItsNineHintsAndCloses ()
	{
		Run ("click UIManager.DailyBonusClaimBtn_Click 0", "wait 2");
		IntroPageManager intro = MyGameConstants.introPopup.GetComponent<IntroPageManager> ();
		// Eight taps move the intro from its first hint to its ninth (index 8). The asserts then
		// expect icon 8 shown and icon 7 hidden, and a tenth tap closes the intro.
		for (int i = 1; i < 9; i++)
			Run ("click IntroPageManager.TapToContinueClick");
		Assert.True (intro.allIcons [8].activeSelf);
		Assert.False (intro.allIcons [7].activeSelf);
		Assert.Equal ("Share With your Friends!!", intro.descriptionText.text);

		Run ("click IntroPageManager.TapToContinueClick");
		Assert.False (Shown (MyGameConstants.introPopup));
		Assert.True (Shown (MyGameConstants.MenuPage));
	}

	[Fact]
	public void SettingsKeepSoundAndVibrateAcrossLaunchesAndReachHowToPlayPrivacyShareAndTheCheckpointReset ()
	{
		ToMenu ();
		// The count is set straight on the data so the reset has something to clear. The value 3
		// must survive the Close path and drop to 0 after Yes.
		Data.CheckPointsCrossed = 3;
		// Five clicks are captured in one run. The sound and vibrate toggles are checked through
		// AudioListener.pause and canVibrateDevice, and the privacy and share buttons through
		// their printed lines.
		string printed = Printed.By ("click UIManager.Menu_SettingsBtn_Click", "click UIManager.Settings_SoundBtn_Click",
			"click UIManager.Settings_VibrateBtn_Click", "click UIManager.Settings_PrivacyPolicy_Click", "click UIManager.Settings_NativeShare_Click");
		Assert.True (AudioListener.pause);
		Assert.False (MyGameConstants.canVibrateDevice);
		Assert.Contains ("OpenURL: https://studio.example/privacypolicy.html", printed);
		Assert.Contains ("Share sheet: COMMON", printed);

		Run ("click UIManager.Settings_HowToPlay_Click");
		Assert.True (Shown (MyGameConstants.HowToPlayPopup));
		Run ("click UIManager.HowToPlayPage_LetsPlay_Click", "click UIManager.Settings_ResetCheckPoints_Click", "click UIManager.ResetCheckPoint_Close_Click");
		Assert.Equal (3, Data.CheckPointsCrossed);
		Run ("click UIManager.Settings_ResetCheckPoints_Click", "click UIManager.ResetCheckPoint_Yes_Click", "wait 0.5");
		Assert.Equal (0, Data.CheckPointsCrossed);
		Assert.True (Shown (MyGameConstants.SettingsPage));
		Run ("click UIManager.Settings_BackBtn_Click");
		Assert.True (Shown (MyGameConstants.MenuPage));

		// After the relaunch both toggles must be restored from the saved data, along with the
		// soundOffGreen scale of one.
		Relaunch ();
		Run ("click UIManager.Menu_SettingsBtn_Click");
		Assert.True (AudioListener.pause);
		Assert.False (MyGameConstants.canVibrateDevice);
		Assert.Equal (Vector3.one, UIManager.Instance.soundOffGreen.transform.localScale);
	}

	[Fact]
	public void ALanguageChoiceChangesTheObserversTextsAndTheMenuCodeAndSurvivesARestart ()
	{
		ToMenu ();
		// These local functions look the Text up again on each call. Relaunch resets the scene, so
		// references taken before it point at destroyed objects.
		Text play () => GameScene.Loading.menuPage.GetComponentsInChildren<UITextObserver> () [0].textHolder;
		Text code () => GameScene.Loading.menuPage.GetComponent<MenuPageAnimationScript> ().menuLanguageCodeText;
		Assert.Equal ("Tap to play", play ().text);

		Run ("click UIManager.Menu_ChangeLangugage_Click", "click MultiLangugaePageOpen.SelectBtn_Click 1", "click MultiLangugaePageOpen.CloseClick");
		Assert.Equal ("Toca para jugar", play ().text);
		Assert.Equal ("ES", code ().text);

		Relaunch ();
		Assert.Equal ("Toca para jugar", play ().text);
		Assert.Equal ("ES", code ().text);
		Run ("click UIManager.Menu_SettingsBtn_Click");
		Assert.Equal ("Ajustes", GameScene.Loading.settingsPage.GetComponentsInChildren<UITextObserver> () [0].textHolder.text);

		// Choosing 4 before the language page is open must report that the dropdown is not on the
		// screen. After the page opens, choose 4 picks Deutsch, as the caption in the show output
		// confirms.
		Assert.Contains ("not on the screen", Printed.By ("choose 4"));
		Run ("click UIManager.Settings_BackBtn_Click", "click UIManager.Menu_ChangeLangugage_Click", "choose 4");
		Assert.Contains ("changeLanguagePage: Caption Deutsch", Screen);
		Relaunch ();
		Assert.Equal ("Tippen zum Spielen", play ().text);
		Assert.Contains ("language: DE", Screen);
	}

	[Fact]
	public void LeaderboardAchievementsMoreGamesAndShareButtonsReachTheirServices ()
	{
		ToMenu ();
		string printed = Printed.By ("click UIManager.Menu_LeaderboardsBtn_Click", "click UIManager.Menu_AchievementsBtn_Click",
			"click UIManager.Menu_MoreGamesBtn_Click", "click UIManager.Menu_FacebookShareBtn_Click", "click UIManager.Menu_InstaShareBtn_Click");
		Assert.Contains ("Games service: leaderboard", printed);
		Assert.Contains ("Games service: achievements", printed);
		Assert.Contains ("OpenURL: https://play.example/store/apps/developer?id=example", printed);
		// The menu shows one of its two share buttons.
		Assert.Single (Regex.Matches (printed, "Share sheet: (FACEBOOK|INSTAGRAM)"));
		// The hidden one of the two share buttons is reported as not on the screen, so exactly one
		// of the pair reaches a share sheet.
		Assert.Single (Regex.Matches (printed, "ShareBtn_Click is not on the screen"));
	}

	[Fact]
	public void GiftsDueAtLaunchOpenTheirPopupsAndTheirClaimsGiveGoldAndCharacter3 ()
	{
		ToMenu ();
		// Moving the two gift timers back 25 and 7 hours makes both gifts due at the next launch.
		// The character gift popup opens first, in place of the menu.
		Data.FirstGiftCurrentTime = DateTime.Now.AddHours (-25).ToString ();
		Data.CharGiftCurrentTime = DateTime.Now.AddHours (-7).ToString ();
		Relaunch ();
		Assert.True (Shown (MyGameConstants.CharUnlockFreeGiftRewardPopup));
		Assert.False (Shown (MyGameConstants.MenuPage));

		Run ("click UIManager.CharGiftRewardClaimBtn_Click");
		// The character gift claim must set entry 3 of CharacterStatus to 1, and only then does
		// the first free gift popup follow.
		Assert.Equal (1, Data.CharacterStatus [3]);
		Assert.True (Shown (MyGameConstants.FirstFreeGiftRewardPopup));
		Run ("click UIManager.FirstFreeGiftRewardClaimBtn_Click");
		// The two claims together must bring the gold from the 500 of the day-1 bonus up to 1500,
		// and then leave the menu shown.
		Assert.Equal (1500, Data.TotalGold);
		Assert.True (Shown (MyGameConstants.MenuPage));
	}

	[Fact]
	public void VersusWithFewerThanTwoCheckpointsShowsTheLockedPageThatOKCloses ()
	{
		ToMenu ();
		// One crossed checkpoint is fewer than two, so the versus button must open the locked page
		// rather than the entry page.
		Data.CheckPointsCrossed = 1;
		Run ("click UIManager.Menu_VersusModeBtn_Click");
		Assert.True (Shown (MyGameConstants.VersusModeLockedPage));
		Assert.False (Shown (MyGameConstants.VersusModeEntryPage));

		Run ("click UIManager.VersusModeLockedPage_OKBtn_Click");
		Assert.False (Shown (MyGameConstants.VersusModeLockedPage));
		Assert.True (Shown (MyGameConstants.MenuPage));
	}
}
