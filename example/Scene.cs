/*
 * Builds the game's scene in code, as the Unity scene holds it: the manager objects with their
 * scripts, the pages and popups of LoadingDataScript with their page scripts (pages start
 * inactive), and the world (World.cs). Every other inspector field left unassigned gets a blank
 * placeholder of its type, arrays at the length the scripts index. The scene is built under an
 * inactive root and woken at once, so every Awake sees its fields set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
	/// <summary>The replacement for the game's server data, copied beside the program.</summary>
	public static string ServerDataAddress = System.IO.Path.Combine (AppContext.BaseDirectory, "stubs", "ServerData.json");

	public static GameObject Root;
	public static LoadingDataScript Loading;

	/// <summary>Array lengths the scripts index (Script.field); other arrays get one entry.</summary>
	static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int> {
		{ "MenuPageAnimationScript.allGlowImages", 4 },
		{ "UpgradeManagerScript.allCharacters", 22 },
		{ "UpgradeManagerScript.singlecharacterBuyBtns", 3 },
		{ "UpgradeManagerScript.singlecharacterBuyCosts", 3 },
		{ "UpgradeManagerScript.CharTimerText", 3 },
		{ "UpgradeManagerScript.charUnlockAfterText", 3 },
		{ "CardsManagerScript.lockedImages", 32 },
		{ "CardsManagerScript.allCards", 32 },
		{ "CardsManagerScript.allCardsBG", 32 },
		{ "CardsManagerScript.allGlowImages", 32 },
		{ "CardsManagerScript.allRewardIcons", 32 },
		{ "CardsManagerScript.allCharNameTexts", 10 },
		{ "LevelFailPageScript.allButtonGlowImages", 4 },
		{ "VersusModeResultsPageScript.allButtonGlowImages", 4 },
		{ "MultiLangugaePageOpen.allTickMarks", 17 },
		{ "IntroPageManager.allIcons", 9 },
		{ "ImageObserver.sourceSprites", 17 },
		{ "SpriteeObserver.sourceSprites", 17 },
		{ "UIManager.allClaimButtons", 7 },
		{ "UIManager.dayEffects", 7 },
		{ "UIManager.levelFillImages", 5 },
		{ "UIManager.tutorialTexts", 5 },
		{ "UIManager.watchVideoRewardBtnTexts", 3 },
		{ "UIManager.cageCharacterNames", 10 },
		{ "UIManager.cageCharacterPowers", 10 },
		{ "UIManager.cageUnlockCharactersAllImages", 10 },
		{ "UIManager.buyTexts", 9 },
		{ "AudioManager.characterAudioSource", 22 },
		{ "GamePlayManagerScript.deadTexts", 20 },
		{ "GamePlayManagerScript.goldEffects", 4 },
		{ "GamePlayManagerScript.failEffects", 2 },
	};

	/// <summary>Components that placeholder objects of these fields (Script.field) carry.</summary>
	static readonly Dictionary<string, Type> placeholderComponents = new Dictionary<string, Type> {
		{ "UIManager.allClaimButtons", typeof (Button) },
		{ "MenuPageAnimationScript.nativeShareBtn", typeof (Animator) },
		{ "SpinWheelControllerScript.spinWheel", typeof (Image) },
		{ "SpinWheelControllerScript.pointer", typeof (Image) },
		{ "SpinWheelControllerScript.centerImage", typeof (Image) },
		{ "SpinWheelControllerScript.allObjs", typeof (Image) },
	};

	/// <summary>The page script each page of LoadingDataScript carries.</summary>
	static readonly Dictionary<string, Type[]> pageScripts = new Dictionary<string, Type[]> {
		{ "menuPage", new [] { typeof (Button), typeof (MenuPageAnimationScript) } },
		{ "upgradePage", new [] { typeof (UpgradeManagerScript) } },
		{ "achievementsPage", new [] { typeof (CardsManagerScript) } },
		{ "levelFailPage", new [] { typeof (LevelFailPageScript) } },
		{ "versusModeResultsPage", new [] { typeof (VersusModeResultsPageScript) } },
		{ "preLevelFailPage", new [] { typeof (PreLevelFailScript) } },
		{ "spinWheelPage", new [] { typeof (SpinWheelControllerScript) } },
		{ "changeLanguagePage", new [] { typeof (MultiLangugaePageOpen), typeof (SelectLanguageHandler) } },
		{ "introPopup", new [] { typeof (IntroPageManager) } },
		{ "versusModeEntryPage", new [] { typeof (VersusModeEntryPopupScript) } },
	};

	/// <summary>Texts that follow the language: page, key.</summary>
	static readonly string[,] languageTexts = {
		{ "menuPage", "PLAY" },
		{ "settingsPage", "SETTINGS" },
		{ "shopPage", "SHOP" },
	};

	/// <summary>
	/// Starts the game as a fresh launch: the scripts' static state is new, the saved data is read
	/// again, the scene is built and woken, and the first frame runs.
	/// </summary>
	public static void Build ()
	{
		PlayerLoop.Reset ();
		ResetStatics (typeof (UIManager).Assembly);

		Root = new GameObject ("Scene");
		Root.SetActive (false);

		Manager (typeof (GameDataHandler));
		Manager (typeof (ServerDataHandler)).GetComponent<ServerDataHandler> ().serverDataAddress = ServerDataAddress;
		Manager (typeof (LanguageHandler));
		Manager (typeof (AudioManager));
		Manager (typeof (UnityAnalyticsHandler_CaltaVo));
		Manager (typeof (AnalyticsHandler_CaltaVo));
		Manager (typeof (AdmobHandler_CaltaVo));
		Manager (typeof (InappPurchaseHandler));
		Manager (typeof (BridgeManager_Caltavo));
		Manager (typeof (GooglePlayGamesHandler));
		Manager (typeof (CaltaVoLibHandler_CaltaVo));
		Manager (typeof (LocalNotificationHandler_CaltaVo));
		Manager (typeof (PluginManager));
		FogController fog = Manager (typeof (FogController)).GetComponent<FogController> ();
		fog.allColorHexCodes = fog.allColorHexCodesWaterFall = fog.allColorHexCodesForest = new [] { "#8FA3B0" };
		fog.allLightColorHexCodes = fog.allLightColorHexCodesWaterFall = fog.allLightColorHexCodesForest = new [] { "#D8D0C0" };
		UIManager ui = Manager (typeof (UIManager)).GetComponent<UIManager> ();
		GamePlayManagerScript gm = Manager (typeof (GamePlayManagerScript)).GetComponent<GamePlayManagerScript> ();
		World.Build (gm, ui, Root.transform);

		Loading = Manager (typeof (LoadingDataScript)).GetComponent<LoadingDataScript> ();
		Transform canvas = Child ("Canvas", Root.transform).transform;
		foreach (FieldInfo field in typeof (LoadingDataScript).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (field.FieldType != typeof (GameObject))
				continue;
			GameObject page = Child (field.Name, canvas);
			page.SetActive (false);
			if (pageScripts.TryGetValue (field.Name, out Type[] scripts))
				foreach (Type script in scripts)
					page.AddComponent (script);
			field.SetValue (Loading, page);
		}
		for (int i = 0; i < languageTexts.GetLength (0); i++) {
			GameObject page = (GameObject)typeof (LoadingDataScript).GetField (languageTexts [i, 0]).GetValue (Loading);
			GameObject label = Child (languageTexts [i, 1], page.transform);
			UITextObserver observer = label.AddComponent<UITextObserver> ();
			observer.key = languageTexts [i, 1];
			observer.textHolder = label.AddComponent<Text> ();
		}

		UpgradeManagerScript upgrade = Loading.upgradePage.GetComponent<UpgradeManagerScript> ();
		upgrade.CharCosts = new [] { 0, 1000, 2000, 3000, 5000, 7500, 10000, 15000, 20000 };
		// The subscription card comes after the characters that are bought (0-11), before the caged ones.
		upgrade.showSubscriptionValue = 12;
		FillPlaceholders (Root.transform);

		Root.SetActive (true);
		PlayerLoop.Frame ();
	}

	static GameObject Manager (Type script)
	{
		GameObject obj = Child (script.Name, Root.transform);
		obj.AddComponent (script);
		return obj;
	}

	static GameObject Child (string name, Transform parent)
	{
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (parent, false);
		return obj;
	}

	/// <summary>
	/// Gives every unassigned inspector field of the scene's scripts a blank placeholder of its
	/// type: objects and components on new objects, arrays at their known length, empty strings,
	/// lists and data classes, as Unity's serializer leaves them.
	/// </summary>
	public static void FillPlaceholders (Transform root)
	{
		Transform holder = Child ("Placeholders", root).transform;
		Queue<MonoBehaviour> scripts = new Queue<MonoBehaviour> (root.GetComponentsInChildren<MonoBehaviour> (true));
		while (scripts.Count > 0) {
			MonoBehaviour script = scripts.Dequeue ();
			Type type = script.GetType ();
			if (type.Assembly != typeof (UIManager).Assembly)
				continue;
			for (Type t = type; t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					if (!field.IsPublic && field.GetCustomAttribute<SerializeField> () == null)
						continue;
					object value = field.GetValue (script);
					if (value is UnityEngine.Object obj ? obj != null : value != null)
						continue;
					string key = type.Name + "." + field.Name;
					object blank = Blank (field.FieldType, key, key, holder);
					if (blank is MonoBehaviour added)
						scripts.Enqueue (added);
					if (blank != null)
						field.SetValue (script, blank);
				}
		}
	}

	static object Blank (Type type, string key, string name, Transform holder)
	{
		if (type == typeof (string))
			return "";
		if (type == typeof (GameObject)) {
			GameObject obj = Child (name, holder);
			if (placeholderComponents.TryGetValue (key, out Type component))
				obj.AddComponent (component);
			return obj;
		}
		if (type == typeof (Transform))
			return Child (name, holder).transform;
		if (typeof (Component).IsAssignableFrom (type))
			return Child (name, holder).AddComponent (type);
		if (type.IsArray) {
			Type element = type.GetElementType ();
			Array array = Array.CreateInstance (element, arrayLengths.TryGetValue (key, out int length) ? length : 1);
			if (!element.IsValueType)
				for (int i = 0; i < array.Length; i++)
					array.SetValue (Blank (element, key, name + "_" + i, holder), i);
			return array;
		}
		if (typeof (UnityEngine.Object).IsAssignableFrom (type)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (type);
			asset.name = name;
			return asset;
		}
		if (type.IsClass && type.GetConstructor (Type.EmptyTypes) != null && !typeof (Delegate).IsAssignableFrom (type))
			return Activator.CreateInstance (type);
		return null;
	}

	/// <summary>
	/// A launch of the program starts the scripts' static fields anew; in one process (the tests)
	/// every launch sets them back to their first values.
	/// </summary>
	static void ResetStatics (Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes ()) {
			if (type.ContainsGenericParameters || type.Name.Contains ("<"))
				continue;
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly && !field.Name.Contains ("<"))
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
			if (type.TypeInitializer != null) {
				DynamicMethod rerun = new DynamicMethod ("Rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator ();
				il.Emit (OpCodes.Call, type.TypeInitializer);
				il.Emit (OpCodes.Ret);
				rerun.Invoke (null, null);
			}
		}
	}
}
