/*
 * Turns typed commands into what a player does on the device: presses a button (the script's
 * public method it is wired to), taps a tile next to the player, waits, or looks at the screen.
 * Each command is followed by one frame; an unknown command or method changes nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	/// <summary>Runs one command line; false when it asks to quit.</summary>
	public static bool Run (string line)
	{
		string[] words = line.Trim ().Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words [0]) {
		case "click":
			if (words.Length >= 2)
				Click (words [1], words.Length > 2 ? words [2] : null);
			else
				Console.WriteLine ("usage: click Script.Method [int]");
			break;
		case "tap":
			if (words.Length == 2 && World.Tap (words [1]))
				break;
			Console.WriteLine ("usage: tap ahead|left|right|beside-left|beside-right|far (a tile next to the player)");
			break;
		case "wait":
			if (words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				PlayerLoop.Run (seconds);
			else
				Console.WriteLine ("usage: wait SECONDS");
			break;
		case "show":
			Show ();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine ("unknown command: " + words [0] + " (click, tap, wait, show, quit)");
			return true;
		}
		PlayerLoop.Frame ();
		return true;
	}

	/// <summary>Presses the button wired to Script.Method, on the script's object that is shown.</summary>
	static void Click (string target, string argument)
	{
		string[] parts = target.Split ('.');
		Type type = parts.Length == 2 ? typeof (UIManager).Assembly.GetType (parts [0]) : null;
		MethodInfo method = type == null ? null : type.GetMethods (BindingFlags.Public | BindingFlags.Instance)
			.FirstOrDefault (m => m.Name == parts [1] && m.GetParameters ().Length == (argument == null ? 0 : 1));
		if (method == null || (argument != null && method.GetParameters () [0].ParameterType != typeof (int))) {
			Console.WriteLine ("no such button: " + target + (argument == null ? "" : " " + argument));
			return;
		}
		int value = 0;
		if (argument != null && !int.TryParse (argument, out value)) {
			Console.WriteLine ("not a number: " + argument);
			return;
		}
		Component script = GameScene.Root.GetComponentsInChildren (type, true).FirstOrDefault (c => ((Component)c).gameObject.activeInHierarchy);
		if (script == null) {
			Console.WriteLine (target + " is not on the screen");
			return;
		}
		try {
			method.Invoke (script, argument == null ? null : new object[] { value });
		} catch (TargetInvocationException e) {
			Console.Error.WriteLine (e.InnerException);
		}
	}

	/// <summary>Prints what the screen shows: pages, totals, the run, the versus match, the status, toast, language, the tiles ahead and the fail objects and effects.</summary>
	public static void Show ()
	{
		string pages = string.Join (", ", typeof (LoadingDataScript).GetFields ()
			.Where (f => f.FieldType == typeof (GameObject) && ((GameObject)f.GetValue (GameScene.Loading)).activeInHierarchy)
			.Select (f => f.Name));
		GameData data = GameDataHandler.Instance.GameData;
		Console.WriteLine ("pages: " + pages);
		Console.WriteLine ("gold " + data.TotalGold + ", keys " + data.TotalKeys + ", shields " + data.TotalShields + ", hints " + data.TotalHints);
		Console.WriteLine ("run: steps " + MyGameConstants.currentSteps + ", gold " + MyGameConstants.currentGoldEarned);
		VersusModeEntryPopupScript entry = GameScene.Loading.versusModeEntryPage.GetComponent<VersusModeEntryPopupScript> ();
		if (MyGameConstants.inVersusMode || entry.gameObject.activeInHierarchy)
			Console.WriteLine ("versus: bet " + entry.betAmountText.text + ", reward " + entry.rewardAmountText.text + (!MyGameConstants.inVersusMode ? ""
				: ", steps you " + UIManager.Instance.youStepsText.text + ", computer " + UIManager.Instance.cpuStepsText.text));
		Console.WriteLine ("status: " + GamePlayManagerScript.Instance.gameStatus);
		Console.WriteLine ("toast: " + UIManager.Instance.CustomToastText.text);
		string[] codes = (string[])typeof (MenuPageAnimationScript).GetField ("languageCodes", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue (GameScene.Loading.menuPage.GetComponent<MenuPageAnimationScript> ());
		Console.WriteLine ("language: " + codes [LanguageHandler.currentLanguageIndex]);
		foreach (string row in World.TileRows ())
			Console.WriteLine (row);
		Console.WriteLine (World.FailObjectsAndEffects ());
	}
}
