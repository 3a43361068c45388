/*
 * A run in the host: taps on tiles, gold and bombs, the save-me and level fail pages, hints,
 * pause, the booster, key, statue and free-gift triggers, checkpoints, the in-game achievements,
 * the path laid on past the tenth checkpoint, the backdrop's halves and the statue's free tile;
 * the lit tiles and the fail objects and effects that show prints.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	/// <summary>
	/// Reads the live instance on each use, so these helpers still work after Relaunch builds a new
	/// scene.
	/// </summary>
	static GamePlayManagerScript Game => GamePlayManagerScript.Instance;
	static Vector3 At => Game.currentPlayer.transform.position;
	/// <summary>
	/// Compares x and z only, within 0.01, so the player's height does not affect the check.
	/// </summary>
	static bool On (Vector3 tile) => Math.Abs (At.x - tile.x) < 0.01f && Math.Abs (At.z - tile.z) < 0.01f;

	/// <summary>
	/// From the menu of a later launch, the tutorial done and the first run's free gifts taken
	/// unless asked for, "Tap to play".
	/// </summary>
	static void Play (Action setUp = null)
	{
		// Seed 7 is fixed before ToMenu, so each test that uses Play gets the same tile layout.
		UnityEngine.Random.InitState (7);
		ToMenu ();
		PlayerPrefs.SetString ("CameraTutorial", "true");
		// Both free gifts are marked as taken so their popups do not break into the run; the
		// free-gift test clears them again in setUp.
		Data.FirstFreeGift = Data.CharUnlockFreeGift = true;
		// setUp runs after ToMenu and before Relaunch, so whatever it writes to Data or
		// PlayerPrefs is in place when the next launch reads the saved data.
		setUp?.Invoke ();
		Relaunch ();
		Run ("wait 2", "click UIManager.Menu_TapToPlay_Click", "wait 1");
	}

	/// <summary>
	/// Whether stepping on the tile ends the run: the statue's tile, or a bomb by the current theme's
	/// tile ids unless beside the statue.
	/// </summary>
	static bool Kills (GameObject tile)
	{
		// The statue's own tile always ends the run.
		if (Under (tile, 0))
			return true;
		// Tiles outside the current theme, and the tile under the statue's free collider, never
		// count as bombs here.
		if (tile.transform.parent.gameObject != MyGameConstants.currentTheme || Under (tile, 1))
			return false;
		ThemeController themes = ThemeController.Instance;
		// The tile's name is its index into the current theme's id array.
		int i = int.Parse (tile.name);
		switch (MyGameConstants.themeType) {
		// The first tiles of a theme, indices 0 to 2 here and 0 to 1 in the two-column themes,
		// never count as bombs.
		case ThemeType.IntermediateTheme: return i > 2 && themes.intermediateThemeTilesId [i] == themes.Bomb ();
		case ThemeType.TwoColumnTheme: return i > 1 && themes.twoColumnThemeTilesId [i] == themes.Bomb ();
		case ThemeType.TwoColumnThemeEasyMode: return i > 1 && themes.twoColumnThemeEasyModeTilesId [i] == themes.Bomb ();
		default: return false;
		}
	}

	/// <summary>
	/// Taps a tile next to the player that kills or not, the nearest to a point if given, else the
	/// farthest from the statue, and waits for the landing.
	/// </summary>
	static bool Step (bool kills = false, Vector3? toward = null)
	{
		// With no target, the sort key is minus the distance to the statue, so the farthest tile
		// comes first: ahead at 3 and left at 5 give keys -3 and -5, and left is tried first. With
		// a target, the nearest tile comes first. A missing tile gets float.MaxValue and is
		// skipped by the null check.
		foreach (string direction in new [] { "ahead", "left", "right" }.OrderBy (d => toward == null ? -Distance (World.TileNextToPlayer (d), Game.statue.transform.position) : Distance (World.TileNextToPlayer (d), toward.Value))) {
			GameObject tile = World.TileNextToPlayer (direction);
			if (tile != null && Kills (tile) == kills) {
				Run ("tap " + direction, "wait 0.6");
				// After the landing, this waits up to 8 more half-seconds (4 seconds) while a
				// booster flight lasts, so the next step starts from where the booster set the
				// player down.
				for (int i = 0; i < 8 && (MyGameConstants.collectedBooster || MyGameConstants.movePlayerInBoosterState); i++)
					Run ("wait 0.5");
				return true;
			}
		}
		// Returns false when no adjacent tile is of the requested kind, killing or safe.
		return false;
	}

	/// <summary>
	/// A missing tile is treated as infinitely far away.
	/// </summary>
	static float Distance (GameObject tile, Vector3 point) => tile == null ? float.MaxValue : Vector3.Distance (tile.transform.position, point);

	/// <summary>
	/// Walks on (through celebrations, and past the save-me page with a key or shield where the
	/// saved data holds one), toward a point if given, until the condition holds; false after so
	/// many steps.
	/// </summary>
	static bool WalkUntil (Func<bool> done, bool toBomb = false, Vector3? toward = null, int steps = 40)
	{
		// Each pass does one thing: pay a key or a shield on the save-me page, wait while the run
		// is not in play (celebrations and pages), or take one step.
		for (int i = 0; i < steps; i++) {
			// Only the item that the save-me page offers is counted, so with a key page and no
			// keys the loop waits rather than paying.
			bool key = MyGameConstants.showKeyBtnInSaveMe;
			if (done ())
				return true;
			// Without the matching item, the save-me page falls through to the wait branch,
			// because the game status is not GamePlay while the page is shown.
			if (Shown (MyGameConstants.PreLevelFailPage) && (key ? Data.TotalKeys : Data.TotalShields) > 0)
				Run ("click UIManager.PreLevelFailUse" + (key ? "Keys" : "Shields") + "Btn_Click", "wait 1.5");
			else if (Game.gameStatus != GameStatus.GamePlay)
				Run ("wait 1");
			else if (!(toBomb && Step (true)))
				Step (false, toward);
		}
		// One last check catches a condition that came true on the final pass.
		return done ();
	}

	/// <summary>Whether the tile lies under the statue's child: 0 the statue, 1 its free collider beside it.</summary>
	static bool Under (GameObject tile, int child)
	{
		// Child 0 is the statue and child 1 its free collider; a tile counts as under it within
		// half a unit on x and z, whatever its height.
		Vector3 d = Game.statue.transform.GetChild (child).position - tile.transform.position;
		return Math.Abs (d.x) < 0.5f && Math.Abs (d.z) < 0.5f;
	}

	/// <summary>The direction of the statue's tile from the player, or null when it is not next to the player.</summary>
	static string StatueDirection () => new [] { "ahead", "left", "right" }.FirstOrDefault (d => {
		// The order is ahead, left, right, so when several tiles qualify the first in that order
		// wins.
		GameObject tile = World.TileNextToPlayer (d);
		return tile != null && Under (tile, 0);
	});

	/// <summary>Walks to the first tile that ends the run and steps on it.</summary>
	static void Die () => Assert.True (WalkUntil (() => Game.gameStatus == GameStatus.PreLevelFail, true));

	/// <summary>Printed lines of show: those that start so, each after that start.</summary>
	static string[] ShowLines (string start, string printed) => printed.Split ('\n').Where (l => l.StartsWith (start)).Select (l => l.Substring (start.Length).Trim ()).ToArray ();

	/// <summary>The fail objects and effects that show prints as shown in the world, after the commands given.</summary>
	static string[] WorldShows (params string[] first) => ShowLines ("world shows:", Printed.By (first.Append ("show").ToArray ())) [0].Split (", ");

	/// <summary>Whether the tiles in show's rows are lit (some are) exactly where the current theme holds gold.</summary>
	static bool LitAreGold (string printed)
	{
		// Each row line is read after its first ": " and split on spaces into tile tokens; a token
		// is an index into the theme's ids followed by marks, where '*' means lit. For example,
		// "12*" is index 12 and lit, and it passes only if ids[12] is gold.
		string[] tiles = ShowLines ("row ", printed).SelectMany (row => row.Split (": ") [1].Split (' ')).ToArray ();
		// Only the intermediate theme's ids are read, so this check holds only while that theme is
		// current, as the hint test first ensures.
		int[] ids = ThemeController.Instance.intermediateThemeTilesId;
		// At least one tile must be lit, and every lit tile must be gold while every unlit tile is
		// not.
		return tiles.Any (t => t.Contains ('*')) && tiles.All (t => t.Contains ('*') == (ids [int.Parse (t.TrimEnd ('*', '@', 'x'))] == ThemeController.Instance.Gold ()));
	}

	// ---- 1. taps ----

	[Fact]
	public void AfterTheTutorialATapMovesThePlayerOntoTheTileForAStepAndGoldAndAFarTapDoesNot ()
	{
		ToMenu ();
		// On the first run the tutorial is still on, so this tap must not count a step.
		Run ("wait 2", "click UIManager.Menu_TapToPlay_Click", "wait 1", "tap ahead", "wait 1");
		Assert.Equal (0, MyGameConstants.currentSteps);

		for (int i = 0; i < 5; i++)
			Run ("click UIManager.TutorialTapToContinue_Click");
		Vector3 tile = World.TileNextToPlayer ("ahead").transform.position;
		Run ("tap ahead", "wait 1");
		Assert.Equal (1, MyGameConstants.currentSteps);
		// One step pays one of the RewardGold amounts.
		Assert.Contains (MyGameConstants.currentGoldEarned, MyGameConstants.RewardGold);
		Assert.True (On (tile));

		// A tap on a tile that is not adjacent shows WrongStepEffect and leaves the player and the
		// step count where they were.
		Assert.Contains ("WrongStepEffect", WorldShows ("tap far"));
		Run ("wait 1");
		Assert.True (On (tile));
		Assert.Equal (1, MyGameConstants.currentSteps);
	}

	// ---- 2. bombs ----

	[Fact]
	public void BombsKillByTheDieCountOrderAndTheFirstCharacterLaughsOffTheExplodingBomb ()
	{
		Play ();
		// With DieCount unset, the first death is an exploding bomb that the first character
		// survives; the run resumes and no save-me page opens.
		Die ();
		Assert.Equal (FailType.ExplodeBomb, Game.failType);
		Assert.Contains ("PowerUpEffect", WorldShows ());
		Run ("wait 2");
		Assert.Equal (GameStatus.GamePlay, Game.gameStatus);
		Assert.False (Shown (MyGameConstants.PreLevelFailPage));

		// The second death becomes a cage and opens the save-me page; the fail type follows the
		// die count: 0 gives ExplodeBomb, 1 gives Cage and 2 gives Hammer.
		Die ();
		Assert.Equal (FailType.Cage, Game.failType);
		Assert.Contains ("Cage", WorldShows ());
		Run ("wait 2");
		Assert.True (Shown (MyGameConstants.PreLevelFailPage));
	}

	// ---- 3. save-me ----

	[Fact]
	public void ARewardedVideoRevivesThePlayerOnTheSaveMePage ()
	{
		// Setting DieCount to 1 skips the first death, which the character survives, so the first
		// Die opens the save-me page.
		PlayerPrefs.SetInt ("DieCount", 1);
		Play ();
		Die ();
		Run ("wait 2");
		Assert.True (Shown (MyGameConstants.PreLevelFailPage));
		Assert.Matches ("preLevelFailPage: .*countDownTimer [1-5]", Screen);

		// The video revives the player where they fell, and the next step counts.
		Run ("click UIManager.PreLevelFail_Video_Click", "wait 1.5");
		Assert.False (Shown (MyGameConstants.PreLevelFailPage));
		Assert.Equal (GameStatus.GamePlay, Game.gameStatus);
		int steps = MyGameConstants.currentSteps;
		Assert.True (Step ());
		Assert.Equal (steps + 1, MyGameConstants.currentSteps);

		// The video revives only once per run: on the second death its button is disabled and the
		// page stays.
		Die ();
		Run ("wait 3");
		Assert.Contains ("PreLevelFail_Video_Click is not enabled", Printed.By ("click UIManager.PreLevelFail_Video_Click"));
		Assert.True (Shown (MyGameConstants.PreLevelFailPage));
	}

	[Fact]
	public void TheSaveMePageTakesAKeySendsToTheShopWithoutAShieldAndCountsDownToTheLevelFailPage ()
	{
		PlayerPrefs.SetInt ("DieCount", 1);
		Play ();
		Data.TotalKeys = 1;
		Die ();
		// The key is spent and the run resumes in play.
		Run ("wait 2", "click UIManager.PreLevelFailUseKeysBtn_Click", "wait 1.5");
		Assert.Equal (0, Data.TotalKeys);
		Assert.Equal (GameStatus.GamePlay, Game.gameStatus);

		Die ();
		Assert.Equal (FailType.Hammer, Game.failType);
		// Without shields the shield button opens the shop with a toast, and closing the shop
		// returns to the save-me page, whose countdown then runs out into the level fail page.
		Run ("wait 3", "click UIManager.PreLevelFailUseShieldsBtn_Click");
		Assert.True (Shown (MyGameConstants.GamePlayshopPage));
		Assert.Equal ("Not Having Enough Shields", UIManager.Instance.CustomToastText.text);
		Run ("click UIManager.GamePlayshopPage_Close_Click");
		Assert.True (Shown (MyGameConstants.PreLevelFailPage));
		Run ("wait 7");
		Assert.True (Shown (MyGameConstants.LevelFailPage));
	}

	// ---- 4. level fail page ----

	[Fact]
	public void TheLevelFailPageCreditsTheRunOnceDoublesItByVideoAndOpensTheRatePopupAtItsLevel ()
	{
		PlayerPrefs.SetInt ("DieCount", 1);
		PlayerPrefs.SetInt ("LevelfailPageReachedCount", 1);
		Play ();
		// The gold is read after Play, so it already includes everything earned before this run.
		int gold = Data.TotalGold;
		Die ();
		int steps = MyGameConstants.currentSteps, earned = MyGameConstants.currentGoldEarned;
		Run ("wait 2", "click UIManager.PreLevelFailClose_Click");
		Assert.True (Shown (MyGameConstants.LevelFailPage));
		Assert.Equal (steps, Data.BestSteps);
		// Reaching the level fail page credits the run's gold once and records its steps as the
		// best.
		Assert.Equal (gold + earned, Data.TotalGold);

		Assert.Contains ("bestStepsText " + steps, Screen);
		Assert.Contains ("currentGoldText " + earned, Screen);
		// The 2X button is clicked again after its video, but the total must be gold + 2 × earned,
		// so the second click must not pay again.
		Run ("click UIManager.LevelFail_2X_Click", "wait 3", "click UIManager.LevelFail_2X_Click");
		Assert.Equal (gold + 2 * earned, Data.TotalGold);
		Assert.Contains ("currentGoldText " + 2 * earned, Screen);
		Assert.Contains ("not on the screen", Printed.By ("click UIManager.LevelFail_WatchVideoReward_Click"));
		Assert.True (Shown (MyGameConstants.ratePopup));
		// With LevelfailPageReachedCount set to 1, this page opens the rate popup, and rating pays
		// 100 gold and closes it.
		Assert.Contains ("OpenURL: https://play.example/store/apps/details?id=com.example.game", Printed.By ("click UIManager.RatePopupRateBtnClick"));
		Assert.Equal (gold + 2 * earned + 100, Data.TotalGold);
		Assert.False (Shown (MyGameConstants.ratePopup));

		Run ("click UIManager.LevelFail_Store_Click", "click UIManager.ShopPageBackBtn_Click");
		Assert.True (Shown (MyGameConstants.LevelFailPage));
		Assert.Equal (gold + 2 * earned + 100, Data.TotalGold);
		Run ("click UIManager.LevelFail_Restart_Click");
		Assert.True (Shown (MyGameConstants.MenuPage));
		Assert.Equal (steps, Data.BestSteps);
	}

	[Fact]
	public void EachLevelFailPageShowsItsOwnRunAndAfterTheUnlockAllOfferTheSixthShowsItsPack ()
	{
		PlayerPrefs.SetInt ("DieCount", 1);
		// The count is set in setUp so the next launch reads it; this run's level fail page is the
		// fifth and the next one the sixth.
		Play (() => PlayerPrefs.SetInt ("LevelfailPageReachedCount", 4));
		Die ();
		int earned = MyGameConstants.currentGoldEarned;
		Run ("wait 2", "click UIManager.PreLevelFailClose_Click", "click UIManager.LevelFail_2X_Click", "wait 1");
		string shown = Screen;
		Assert.Contains ("currentGoldText " + 2 * earned, shown);
		// This first page shows a percentage and no watch-video reward, and the unlock-all offer
		// follows 2 seconds later.
		Assert.Matches ("percentText [0-9.]+%", shown);
		Assert.DoesNotContain ("watchVideoRewardBtnTexts", shown);
		Run ("wait 2");
		Assert.True (Shown (MyGameConstants.UnlockAllCharactersPopup));
		Run ("click UIManager.UnlockAllCharacters_CloseBtn_Click");

		// A best of 1000 makes the next run fall short of it; the asserts below expect that page
		// to show no percentage but the watch-video reward instead.
		Data.BestSteps = 1000;
		Run ("click UIManager.LevelFail_Restart_Click", "wait 2", "click UIManager.Menu_TapToPlay_Click", "wait 1");
		Die ();
		Run ("wait 4", "click UIManager.PreLevelFailClose_Click", "wait 1");
		shown = Screen;
		// The trailing space makes the number match exactly: with 40 earned, the check cannot pass
		// on "400".
		Assert.Contains ("currentGoldText " + MyGameConstants.currentGoldEarned + " ", shown);
		Assert.DoesNotContain ("percentText", shown);
		Assert.Contains ("watchVideoRewardBtnTexts", shown);
		Run ("click UIManager.LevelFail_WatchVideoReward_Click");
		Assert.DoesNotContain ("watchVideoRewardBtnTexts", Screen);
		Run ("wait 1.5");
		Assert.True (Shown (MyGameConstants.keys10Pack));
	}

	// ---- 5. hints, pause ----

	[Fact]
	public void EnteringAThemeAndAHintLightItsGoldTilesWithoutHintsTheShopOpensAndPauseHoldsTheRun ()
	{
		Play ();
		Data.TotalHints = 1;
		// With a hint held, the button is still disabled at the start of the run; it only works
		// once a theme with gold tiles is current.
		Assert.Contains ("GamePlay_HintBtn_Click is not enabled", Printed.By ("click UIManager.GamePlay_HintBtn_Click"));
		Assert.True (WalkUntil (() => MyGameConstants.themeType == ThemeType.IntermediateTheme));
		// Entering the intermediate theme lights its gold tiles briefly; 2 seconds later none are
		// lit, and the hint lights them again.
		Assert.True (LitAreGold (Printed.By ("wait 0.5", "show")));
		Assert.DoesNotContain ("*", string.Concat (ShowLines ("row ", Printed.By ("wait 2", "show"))));
		Assert.True (LitAreGold (Printed.By ("click UIManager.GamePlay_HintBtn_Click", "show")));
		Assert.Equal (0, Data.TotalHints);
		// With no hints left, the button opens the shop instead.
		Run ("click UIManager.GamePlay_HintBtn_Click");
		Assert.True (Shown (MyGameConstants.GamePlayshopPage));
		Run ("click UIManager.GamePlayshopPage_Close_Click");
		Assert.Equal (GameStatus.GamePlay, Game.gameStatus);

		int steps = MyGameConstants.currentSteps;
		// While the run is paused a tap does not move the player.
		Run ("click UIManager.GamePlay_PauseBtn_Click", "tap ahead", "wait 1");
		Assert.True (Shown (MyGameConstants.PausePage));
		Assert.Equal (steps, MyGameConstants.currentSteps);
		Run ("click UIManager.Pause_ResumeBtn_Click");
		Assert.True (Step ());
		Assert.True (MyGameConstants.currentSteps > steps);
		// Restarting from the pause page returns to the menu, and the next run starts at 0 steps
		// on the basic theme's spawn point.
		Run ("click UIManager.GamePlay_PauseBtn_Click", "click UIManager.Pause_RestartBtn_Click");
		Assert.True (Shown (MyGameConstants.MenuPage));
		Assert.False (Shown (MyGameConstants.PausePage));
		Run ("wait 2", "click UIManager.Menu_TapToPlay_Click", "wait 1");
		Assert.Equal (0, MyGameConstants.currentSteps);
		Assert.True (On (Game.basicTheme.GetComponent<ThemeController> ().playerSpawnPoint.transform.position));
	}

	// ---- 6. free gifts, booster, key, statue ----

	[Fact]
	public void TheFreeGiftsOpenTimedPopupsTheBoosterFliesOnOverTheKeyAndTheStatuePushesThePlayerOff ()
	{
		Play (() => {
			Data.FirstFreeGift = Data.CharUnlockFreeGift = false;
			// GamePlayCount 5 and both gifts untaken make the free-gift popups appear in this run.
			Data.GamePlayCount = 5;
		});
		Assert.True (Game.booster.activeSelf && Game.key.activeSelf);
		// Walks toward the booster until the free-gift state begins.
		Assert.True (WalkUntil (() => MyGameConstants.freeGiftState, false, Game.booster.transform.position));
		Run ("wait 1");
		// The first gift's timer starts just under 24 hours, and the character-unlock gift's timer
		// just under 6 hours.
		Assert.Contains ("firstFreeGiftPopup: firstFreeGiftTimerText 23:59:", Screen);
		Run ("click UIManager.FirstFreeGiftCloseBtn_Click", "wait 1", "tap ahead", "wait 1");
		Assert.Contains ("charUnlockFreeGiftPopup: charUnlockFreeGiftTimerText 05:59:", Screen);
		Run ("click UIManager.CharUnlockGiftClaimBtn_Click", "wait 1");
		Assert.Equal (0, Data.CharacterStatus [3]);
		Assert.Equal (GameStatus.GamePlay, Game.gameStatus);

		float booster = Game.booster.transform.position.x;
		Run ("tap ahead", "wait 6");
		// The flight must end 2.4, 3.4 or 5.6 along x beyond the booster, rounded to one decimal:
		// with the booster at x 10 and a landing at 13.4 the difference is 3.4. The key on the
		// route is collected on the way.
		Assert.Contains ((float)Math.Round (At.x - booster, 1), new [] { 2.4f, 3.4f, 5.6f });
		Assert.Equal (1, Data.TotalKeys);

		Assert.True (WalkUntil (() => StatueDirection () != null, false, Game.statue.transform.position));
		Run ("tap " + StatueDirection (), "wait 3");
		Assert.Equal (FailType.Statue, Game.failType);
		// The statue pushes the player off the path, below a height of -10, before the save-me
		// page opens.
		Assert.True (Game.playerChar.transform.position.y < -10f);
		Assert.True (Shown (MyGameConstants.PreLevelFailPage));
	}

	// ---- 7. checkpoints ----

	[Fact]
	public void TheFirstCageFreesACharacterToPlayAsTheCheckpointIsKeptAndAResetStartsOverToItsGiftBox ()
	{
		Play ();
		// The first checkpoint opens the character unlock page and marks the first in-game
		// character as unlocked.
		Assert.True (WalkUntil (() => Shown (MyGameConstants.GamePlayUnlockingCharacterPage)));
		Assert.Equal (1, Data.CheckPointsCrossed);
		Assert.Equal (1, Data.GamePlayCharacterUnlockStatus [0]);
		Run ("click UIManager.CharacterPage_YesBtn_Click", "wait 1");
		// Accepting it makes the freed character the current player, at index TotalCharacters.
		Assert.Equal (MyGameConstants.TotalCharacters, MyGameConstants.currentPlayerIndex);
		Assert.StartsWith ("Character_12", Game.currentPlayer.name);

		Relaunch ();
		// The checkpoint survives a relaunch until the settings reset clears it, after which the
		// run starts at the basic theme's spawn point.
		Assert.Equal (1, Data.CheckPointsCrossed);
		Run ("click UIManager.Menu_SettingsBtn_Click", "click UIManager.Settings_ResetCheckPoints_Click", "click UIManager.ResetCheckPoint_Yes_Click", "wait 1");
		Assert.Equal (0, Data.CheckPointsCrossed);
		Run ("click UIManager.Settings_BackBtn_Click", "wait 2", "click UIManager.Menu_TapToPlay_Click", "wait 1");
		Assert.True (On (Game.basicTheme.GetComponent<ThemeController> ().playerSpawnPoint.transform.position));
		int gold = Data.TotalGold;
		// Walking to the first checkpoint again opens the gift box, which pays 250 gold.
		Assert.True (WalkUntil (() => Shown (MyGameConstants.GamePlayGiftBoxPage)));
		Run ("click UIManager.GiftPage_YesBtn_Click");
		Assert.Equal (gold + 250, Data.TotalGold);
	}

	// ---- 8. in-game achievements, level fill ----

	[Fact]
	public void FiveStepsEarnTheFirstInGameAchievementAndALevelAndTheLevelFailPageReportsIt ()
	{
		PlayerPrefs.SetInt ("DieCount", 1);
		Play ();
		int level = Data.CurrentLevel;
		for (int i = 0; i < 5; i++)
			Step ();
		Assert.Equal (GameStatus.Celebrataion, Game.gameStatus);
		Assert.Equal (1, Data.AchievementStatus [0]);
		// The achievement pays 250 on top of at least the smallest step reward for each of the 5
		// steps: with a smallest reward of 10 that is at least 300.
		Assert.True (MyGameConstants.currentGoldEarned >= 250 + 5 * MyGameConstants.RewardGold.Min ());
		Assert.Equal (level + 1, Data.CurrentLevel);

		Die ();
		Run ("wait 2", "click UIManager.PreLevelFailClose_Click");
		// The achievement's progress reaches 100 once the level fail page is shown.
		Assert.Equal (100, GooglePlayGamesHandler.Instance.AchievementProgress ["YOUR_ACHIEVEMENT_ID_STEPS_5"]);
	}

	// ---- 9. the world: the path past the tenth checkpoint, the backdrop, the statue's free tile ----

	[Fact]
	public void WithTenCheckpointsThePathIsLaidOnPastTheEndOfSetSixAsThePlayerWalks ()
	{
		Play (() => {
			Data.CheckPointsCrossed = 10;
			// Ten keys and shields let WalkUntil pay its way past the save-me page over a walk of
			// up to 200 passes.
			Data.TotalKeys = Data.TotalShields = 10;
		});
		// The run must reach the first left theme of set 2 beyond the x where set 6 ends, which
		// holds only if the path is laid on as the player walks.
		float end = Game.set6_frontSetOfThemes [0].GetComponent<ThemeController> ().themeEndPoint.transform.position.x;
		Assert.True (WalkUntil (() => MyGameConstants.currentTheme == Game.set2_leftSetOfThemes [0] && At.x > end, false, null, 200));
	}

	[Fact]
	public void TheFirstStepPassesTheBackdropsTriggerWhichLaysItsOtherHalfOneWorldLengthOn ()
	{
		Play ();
		Vector3 first = UIManager.Instance.themeTempleSet_1.transform.position;
		// Before the first step the second backdrop half is not yet one world length, 152.65,
		// beyond the first.
		Assert.NotEqual (first.x + 152.65f, UIManager.Instance.themeTempleSet_2.transform.position.x);
		Assert.True (Step ());
		// After the first step it sits exactly that far along x, at the first half's height and
		// depth.
		Assert.Equal (new Vector3 (first.x + 152.65f, first.y, first.z), UIManager.Instance.themeTempleSet_2.transform.position);
	}

	[Fact]
	public void ABombBesideTheStatueDoesNotGoOff ()
	{
		// A seed that deals a bomb to the tile beside the statue.
		Play (() => UnityEngine.Random.InitState (2));
		Assert.True (WalkUntil (() => StatueDirection () != null, false, Game.statue.transform.position));
		// Picks the tile under the statue's free collider, which Kills never counts as a bomb.
		string direction = new [] { "ahead", "left", "right" }.First (d => World.TileNextToPlayer (d) != null && Under (World.TileNextToPlayer (d), 1));
		GameObject tile = World.TileNextToPlayer (direction);
		// With this seed that tile holds a bomb id, yet stepping on it keeps the run in play and
		// the next step counts.
		Assert.Equal (ThemeController.Instance.Bomb (), ThemeController.Instance.intermediateThemeTilesId [int.Parse (tile.name)]);
		Run ("tap " + direction, "wait 1");
		Assert.True (On (tile.transform.position));
		Assert.Equal (GameStatus.GamePlay, Game.gameStatus);
		int steps = MyGameConstants.currentSteps;
		Assert.True (Step ());
		Assert.Equal (steps + 1, MyGameConstants.currentSteps);
	}
}
