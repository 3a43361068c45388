/*
 * Turns typed commands into what a player does on the device: presses a button on the screen (as
 * the scene wires it to a handler), chooses a language in the dropdown, taps a tile next to the
 * player, waits, or looks at the screen. Each command is followed by one frame; an unknown
 * command, or a button that is not on the screen or not enabled, changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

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
		case "choose":
			if (words.Length == 2 && int.TryParse (words [1], out int option))
				Choose (option);
			else
				Console.WriteLine ("usage: choose N (option N of the language dropdown)");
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
			Console.WriteLine ("unknown command: " + words [0] + " (click, choose, tap, wait, show, quit)");
			return true;
		}
		PlayerLoop.Frame ();
		return true;
	}

	/// <summary>
	/// Presses the button wired to Script.Method (and the int it passes) when its object is on the
	/// screen and its Button is enabled and interactable; else says why nothing happened.
	/// </summary>
	static void Click (string target, string argument)
	{
		string key = target + (argument == null ? "" : " " + argument);
		if (!GameScene.Buttons.TryGetValue (key, out GameScene.Wired wired)) {
			Console.WriteLine ("no such button: " + key);
			return;
		}
		if (!GameScene.Shown (wired.button.gameObject)) {
			Console.WriteLine (key + " is not on the screen");
			return;
		}
		if (!wired.button.enabled || !wired.button.interactable) {
			Console.WriteLine (key + " is not enabled");
			return;
		}
		try {
			wired.press ();
		} catch (TargetInvocationException e) {
			Console.Error.WriteLine (e.InnerException);
		}
	}

	/// <summary>Chooses option n of the language dropdown on the screen, which runs its On Value Changed.</summary>
	static void Choose (int option)
	{
		SelectLanguageHandler handler = GameScene.Loading.changeLanguagePage.GetComponent<SelectLanguageHandler> ();
		Dropdown dropdown = handler.dropDownListMultiLanguage;
		if (!GameScene.Shown (dropdown.gameObject) || !dropdown.interactable)
			Console.WriteLine ("the language dropdown is not on the screen");
		else if (option < 0 || option >= dropdown.options.Count)
			Console.WriteLine ("no option " + option + " (0 to " + (dropdown.options.Count - 1) + ")");
		else {
			dropdown.value = option;
			handler.SelectLanguage ();
		}
	}

	/// <summary>Prints what the screen shows: pages and their texts, totals, the run, the versus match, the status, toast, language, the tiles ahead and the fail objects and effects.</summary>
	public static void Show ()
	{
		// Each page's object bears the name of its LoadingDataScript field.
		GameObject[] pages = typeof (LoadingDataScript).GetFields ().Where (f => f.FieldType == typeof (GameObject))
			.Select (f => (GameObject)f.GetValue (GameScene.Loading)).Where (page => page.activeInHierarchy).ToArray ();
		List<(string name, GameObject[] objects)> arrays = ObjectArrays ();
		GameData data = GameDataHandler.Instance.GameData;
		Console.WriteLine ("pages: " + string.Join (", ", pages.Select (page => page.name)));
		foreach (GameObject page in pages) {
			List<string> seen = page.GetComponentsInChildren<Text> ().Where (t => t.text != "" && GameScene.Shown (t.gameObject))
				.Select (t => t.name.Substring (t.name.IndexOf ('.') + 1) + " " + t.text).Concat (OneShown (page, arrays)).ToList ();
			if (seen.Count > 0)
				Console.WriteLine ("  " + page.name + ": " + string.Join (" | ", seen));
		}
		Console.WriteLine ("gold " + data.TotalGold + ", keys " + data.TotalKeys + ", shields " + data.TotalShields + ", hints " + data.TotalHints);
		Console.WriteLine ("run: steps " + MyGameConstants.currentSteps + ", gold " + MyGameConstants.currentGoldEarned);
		VersusModeEntryPopupScript entry = GameScene.Loading.versusModeEntryPage.GetComponent<VersusModeEntryPopupScript> ();
		GameObject sign = GamePlayManagerScript.Instance.yourTurnText;
		if (MyGameConstants.inVersusMode || entry.gameObject.activeInHierarchy)
			Console.WriteLine ("versus: bet " + entry.betAmountText.text + ", reward " + entry.rewardAmountText.text + (!MyGameConstants.inVersusMode ? ""
				: ", steps you " + UIManager.Instance.youStepsText.text + ", computer " + UIManager.Instance.cpuStepsText.text
				+ (GameScene.Shown (sign) && sign.transform.position.x > 100f ? ", your turn" : "")));
		Console.WriteLine ("status: " + GamePlayManagerScript.Instance.gameStatus);
		Console.WriteLine ("toast: " + UIManager.Instance.CustomToastText.text);
		string[] codes = (string[])typeof (MenuPageAnimationScript).GetField ("languageCodes", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue (GameScene.Loading.menuPage.GetComponent<MenuPageAnimationScript> ());
		Console.WriteLine ("language: " + codes [LanguageHandler.currentLanguageIndex]);
		foreach (string row in World.TileRows ())
			Console.WriteLine (row);
		Console.WriteLine (World.FailObjectsAndEffects ());
	}

	/// <summary>The arrays of objects that the scene's scripts hold, by field name.</summary>
	static List<(string name, GameObject[] objects)> ObjectArrays ()
	{
		List<(string, GameObject[])> arrays = new List<(string, GameObject[])> ();
		foreach (MonoBehaviour script in GameScene.Root.GetComponentsInChildren<MonoBehaviour> (true))
			foreach (FieldInfo field in script.GetType ().GetFields ())
				if (field.GetValue (script) is UnityEngine.Object[] array && array.Length > 1)
					arrays.Add ((field.Name, array.Select (o => o is Component c ? c.gameObject : o as GameObject).ToArray ()));
		return arrays;
	}

	/// <summary>
	/// The arrays of a page's objects of which one alone is shown (the character, the tick mark,
	/// the tutorial's text, the day's effect): the field and that index.
	/// </summary>
	static IEnumerable<string> OneShown (GameObject page, List<(string name, GameObject[] objects)> arrays)
	{
		HashSet<Transform> under = new HashSet<Transform> (page.GetComponentsInChildren<Transform> (true));
		foreach ((string name, GameObject[] objects) in arrays)
			if (objects.All (o => o != null && under.Contains (o.transform)) && objects.Count (GameScene.Shown) == 1)
				yield return name + " " + Array.FindIndex (objects, GameScene.Shown);
	}
}
