/*
 * Versus mode: the entry popup's bet, the turns against the computer, steps aside, the ends of a
 * match with the results page, and leaving a match. Seeding the engine's Random before the match fixes the bombs
 * and the computer's path; the player taps a tile of gold (or a bomb) that the theme has dealt.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives versus-mode scenarios through the shared Run commands and checks pages, gold, step
/// counters and the results page. StartMatch opens the entry popup from the menu and starts at the
/// default bet with 3000 gold, so a match starts at 2000 gold. Step looks up the theme id of each
/// tile next to the player, taps the first that matches gold or a bomb, and waits out the
/// computer's reply. Each test begins from ToMenu and relies on the counters and flags in
/// MyGameConstants and on Data.TotalGold.
/// </summary>
public class VersusTests : GameTest
{
	static GamePlayManagerScript Gm => GamePlayManagerScript.Instance;
	/// <summary>
	/// Entry and Results are fetched again on each access, so they read whatever component the page
	/// object holds at that moment.
	/// </summary>
	static VersusModeEntryPopupScript Entry => MyGameConstants.VersusModeEntryPage.GetComponent<VersusModeEntryPopupScript> ();
	static VersusModeResultsPageScript Results => MyGameConstants.VersusModeResultsPage.GetComponent<VersusModeResultsPageScript> ();

	/// <summary>From the menu with two checkpoints crossed and 3000 gold, a match of 1000 seeded so.</summary>
	static void StartMatch (int seed)
	{
		ToMenu ();
		Data.CheckPointsCrossed = 2;
		Data.TotalGold = 3000;
		// Seeded after ToMenu and just before the start click, so the draws that lay out the bombs
		// and the computer's path come from this seed.
		UnityEngine.Random.InitState (seed);
		Run ("click UIManager.Menu_VersusModeBtn_Click", "click VersusModeEntryPopupScript.StartBtn_Click", "wait 4");
	}

	/// <summary>Taps the first tile next to the player, in the directions given, that holds gold (or a bomb); then the computer's turn.</summary>
	static void Step (bool gold = true, string directions = "ahead left right")
	{
		// Tile names are parsed as indices into versusThemeTilesId, so a tile not named by a
		// number makes int.Parse throw.
		int wanted = gold ? ThemeController.Instance.Gold () : ThemeController.Instance.Bomb ();
		foreach (string direction in directions.Split (' ')) {
			GameObject tile = World.TileNextToPlayer (direction);
			if (tile != null && ThemeController.Instance.versusThemeTilesId [int.Parse (tile.name)] == wanted) {
				// Five seconds cover the player's move and the computer's turn, as the 1.5 plus
				// 3.5 second split in the turn test shows.
				Run ("tap " + direction, "wait 5");
				return;
			}
		}
		// Failing here stops a scenario from silently tapping the wrong tile and drifting off its
		// seeded path.
		throw new InvalidOperationException ("no such tile next to the player");
	}

	[Fact]
	public void EntryPopupBetsInStepsOf500AndStartTakesTheBetOnlyWithEnoughGold ()
	{
		ToMenu ();
		Data.CheckPointsCrossed = 2;
		Run ("click UIManager.Menu_VersusModeBtn_Click");
		Assert.True (Shown (MyGameConstants.VersusModeEntryPage));
		Assert.Equal ("1000", Entry.betAmountText.text);
		// The reward shown is twice the bet: 1000 gives 2000, and 500 gives 1000.
		Assert.Equal ("2000", Entry.rewardAmountText.text);

		Run ("click VersusModeEntryPopupScript.PlusBtn_Click", "click VersusModeEntryPopupScript.PlusBtn_Click", "click VersusModeEntryPopupScript.PlusBtn_Click");
		// Three plus clicks from 1000 reach 2500, the top, where the plus button is hidden by
		// scaling it to zero.
		Assert.Equal ("2500", Entry.betAmountText.text);
		Assert.Equal (Vector3.zero, Entry.plusBtn.transform.localScale);
		for (int i = 0; i < 4; i++)
			Run ("click VersusModeEntryPopupScript.MinusBtn_Click");
		// Four minus clicks from 2500 reach 500, the bottom, which hides minus and shows plus
		// again.
		Assert.Equal ("500", Entry.betAmountText.text);
		Assert.Equal ("1000", Entry.rewardAmountText.text);
		Assert.Equal (Vector3.zero, Entry.minusBtn.transform.localScale);
		Assert.Equal (Vector3.one, Entry.plusBtn.transform.localScale);

		Run ("click VersusModeEntryPopupScript.PlusBtn_Click", "click VersusModeEntryPopupScript.StartBtn_Click");
		// One plus click gives a bet of 1000 against 500 gold, so start is refused and no gold is
		// taken.
		Assert.Equal ("Not Having Enough Gold !", UIManager.Instance.CustomToastText.text);
		Assert.True (Shown (MyGameConstants.VersusModeEntryPage));
		Assert.Equal (500, Data.TotalGold);

		Data.TotalGold = 1200;
		Run ("click VersusModeEntryPopupScript.StartBtn_Click", "wait 1");
		// With 1200 gold the 1000 bet is taken, leaving 200.
		Assert.Equal (200, Data.TotalGold);
		Assert.True (Shown (MyGameConstants.VersusModePage));
		Assert.Equal (GameStatus.GamePlay, Gm.gameStatus);
		Assert.True (Gm.playerChance);
	}

	[Fact]
	public void ThePlayersGoldTileGivesAStepThenTheComputerMovesALaneAndGetsOneThenItIsYourTurn ()
	{
		StartMatch (1);
		Vector3 computer = Gm.opponentPlayer.transform.position;
		Run ("tap ahead", "wait 1.5");
		Assert.Equal (1, MyGameConstants.versusModePlayerSteps);
		Assert.False (Gm.playerChance);
		// At 1.5 seconds the player's step is counted and the turn has passed, but the computer
		// has not moved yet.
		Assert.Equal (computer, Gm.opponentPlayer.transform.position);

		Run ("wait 3.5");
		Vector3 moved = Gm.opponentPlayer.transform.position;
		// Each computer step moves it 1.145 toward negative x, and its lane z rounds to -1, 0 or
		// 1.
		Assert.Equal (computer.x - 1.145f, moved.x, 3);
		Assert.Contains (Mathf.Round (moved.z), new [] { -1f, 0f, 1f });
		Assert.Equal (1, MyGameConstants.versusModeOpponentSteps);
		// Step counts are shown with two digits.
		Assert.Contains ("steps you 01, computer 01, your turn", Screen);
		Assert.True (Gm.playerChance);
	}

	[Fact]
	public void ReachingTheTreasureBoxWinsTwiceTheBetAndTheResultsButtonsLeadOn ()
	{
		StartMatch (2);
		for (int i = 0; i < 11; i++)
			Step ();
		Run ("wait 5");
		Assert.True (Shown (MyGameConstants.VersusModeResultsPage));
		// Eleven gold steps reach the box before the computer's eleventh step, so it shows 10;
		// gold is 3000 - 1000 + 2000 = 4000.
		Assert.True (MyGameConstants.playerWon);
		Assert.Equal (4000, Data.TotalGold);
		string shown = Screen;
		foreach (string text in new [] { "titleWonText You won", "playerStepsText 11", "opponentStepsText 10", "playerEarnedGoldText 2000" })
			Assert.Contains (text, shown);
		Assert.DoesNotContain ("You lost", shown);
		Assert.DoesNotContain ("your turn", shown);

		// Printed.By collects what these three clicks print.
		string printed = Printed.By ("click UIManager.VersusMode_Rate_Click", "click UIManager.VersusMode_TwitterShare_Click", "click UIManager.VersusMode_InstaShare_Click");
		Assert.Contains ("OpenURL: ", printed);
		Assert.Matches ("Share sheet: (TWITTER|INSTAGRAM)", printed);

		Run ("click UIManager.VersusMode_Results_Store_Click");
		Assert.True (Shown (MyGameConstants.ShopPage));
		Run ("click UIManager.ShopPageBackBtn_Click");
		Assert.True (Shown (MyGameConstants.VersusModeResultsPage));
		Run ("click UIManager.VersusMode_Uprade_Click");
		Assert.True (Shown (MyGameConstants.UpgradePage));
		// The wait lets the upgrade page open before its back button is clicked.
		Run ("wait 1", "click UpgradeManagerScript.BackBtnClick", "click UIManager.VersusMode_Results_RestartBtn_Click");
		Assert.True (Shown (MyGameConstants.MenuPage));
		Assert.Equal (GameStatus.Menu, Gm.gameStatus);
	}

	/// <summary>The line of show's rows that holds the player's tile.</summary>
	static string PlayersRow () => Screen.Split ('\n').Single (l => l.StartsWith ("row ") && l.Contains ('@'));

	[Fact]
	public void AStepAsideStaysInTheRowAndAfterTwoTheComputerWinsAtTheTreasureBox ()
	{
		StartMatch (2);
		Step ();
		Step ();
		string row = PlayersRow ();
		Step (true, "beside-left beside-right");
		Assert.NotEqual (row, PlayersRow ());
		// The text before the colon names the row, so a step aside keeps it while the tile marker
		// moves.
		Assert.StartsWith (row.Split (':') [0] + ":", PlayersRow ());
		Step ();
		Step (true, "beside-left beside-right");
		// The computer reaches the box on its twelfth step; gold 2000 is the start minus the lost
		// bet.
		for (int i = 0; i < 7; i++)
			Step ();
		Run ("wait 5");
		Assert.True (Shown (MyGameConstants.VersusModeResultsPage));
		Assert.False (MyGameConstants.playerWon);
		Assert.Equal ("12", Results.opponentStepsText.text);
		Assert.Equal (2000, Data.TotalGold);
	}

	[Fact]
	public void TheComputerSteppingOnABombPaysTwiceTheBetOnce ()
	{
		StartMatch (0);
		for (int i = 0; i < 9; i++)
			Step ();
		Run ("wait 3");
		Assert.Equal (9, MyGameConstants.versusModePlayerSteps);
		// The computer's ninth move lands on a bomb, so its count stays at 8.
		Assert.Equal (8, MyGameConstants.versusModeOpponentSteps);
		Assert.True (Shown (MyGameConstants.VersusModeResultsPage));
		Assert.True (MyGameConstants.playerWon);
		// 3000 - 1000 + 2000 = 4000, paid a single time.
		Assert.Equal (4000, Data.TotalGold);
	}

	[Fact]
	public void ThePlayerSteppingOnABombLosesThroughTheSaveMePage ()
	{
		StartMatch (1);
		Step ();
		Step (false);
		Assert.True (Shown (MyGameConstants.PreLevelFailPage));
		// While the save-me page shows, back only prints this message and opens no exit page.
		Assert.Contains ("not on the screen", Printed.By ("click UIManager.VersusMode_BackBtn_Click"));
		Assert.False (Shown (MyGameConstants.VersusModeExitPage));
		Run ("wait 4");
		Assert.True (Shown (MyGameConstants.VersusModeResultsPage));
		Assert.False (MyGameConstants.playerWon);
		Assert.Equal ("00", Results.playerEarnedGoldText.text);
		Assert.Equal ("01", Results.playerStepsText.text);
		Assert.Equal ("01", Results.opponentStepsText.text);
		// Nothing is earned and the bet is lost: 3000 - 1000 = 2000.
		Assert.Equal (2000, Data.TotalGold);
	}

	[Fact]
	public void BackOpensTheExitPageWhereCloseResumesAndExitLosesTheBet ()
	{
		StartMatch (1);
		Run ("click UIManager.VersusMode_BackBtn_Click");
		Assert.True (Shown (MyGameConstants.VersusModeExitPage));
		Run ("click UIManager.VersusMode_ExitPage_Close_Click");
		Assert.True (Shown (MyGameConstants.VersusModePage));
		// The match goes on after Close, since a step is still counted.
		Step ();
		Assert.Equal (1, MyGameConstants.versusModePlayerSteps);

		Run ("click UIManager.VersusMode_BackBtn_Click", "click UIManager.VersusMode_ExitPage_ExitBtn_Click", "wait 1");
		Assert.True (Shown (MyGameConstants.MenuPage));
		Assert.Equal (GameStatus.Menu, Gm.gameStatus);
		// Exiting forfeits the bet, leaving 3000 - 1000 = 2000.
		Assert.Equal (2000, Data.TotalGold);
	}
}
