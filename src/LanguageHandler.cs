/*
 * Holds the game's languages and the current choice. The texts come from Languages.tsv, shipped
 * beside the game: a tab-separated table whose first row is "key" and then one language name per
 * column, in the order of the language index (EN, ES, PT, IT, DE, FR, NL, RU, KO, JA, ZH, MS, VI,
 * AR, HI, TA, TE), and whose other rows are a key and its text in each language. Observers
 * register themselves while enabled; a refresh sends each one the text of its key in the current
 * language and stores the index in PlayerPrefs, from where it is restored when the handler wakes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Localization;
using UnityEngine;

public class LanguageHandler : MonoBehaviour
{
	const string LanguagesFile = "Languages.tsv";

	public static LanguageHandler Instance;

	public static int currentLanguageIndex;

	public static List<Observer> observers = new List<Observer>();

	/// <summary>
	/// While true, observers being enabled wait for the next refresh instead of asking for text.
	/// </summary>
	public static bool isSceneLoading;

	static List<Language> languages;

	void Awake()
	{
		Instance = this;
		currentLanguageIndex = PlayerPrefs.GetInt(MyGameConstants.LANGUAGE_INDEX, 0);
	}

	void Start()
	{
		// Observers enabled before this handler woke were given the text of the default language.
		UpdateLanguageText();
	}

	/// <summary>
	/// The text of the key in the current language; empty for an unknown key.
	/// </summary>
	public static string GetCurrentLanguageText(string key)
	{
		LoadLanguages();

		if (key == null || currentLanguageIndex < 0 || currentLanguageIndex >= languages.Count)
		{
			return string.Empty;
		}

		return languages[currentLanguageIndex].ValueOfKey(key);
	}

	public static void UpdateLanguageText()
	{
		// A copy, as an observer may disable itself (and leave the list) while it is updated.
		foreach (Observer observer in observers.ToArray())
		{
			if (observer != null)
			{
				observer.OnLanguageChanged(GetCurrentLanguageText(observer.key));
			}
		}

		PlayerPrefs.SetInt(MyGameConstants.LANGUAGE_INDEX, currentLanguageIndex);
	}

	/// <summary>
	/// Chooses the language with the given name (as shown in the language list).
	/// </summary>
	public void SetLanguageIndex(string languageName)
	{
		LoadLanguages();

		if (languageName == null)
		{
			return;
		}

		string name = new Language(languageName).name;
		int index = languages.FindIndex(language => language.name == name);

		if (index >= 0)
		{
			currentLanguageIndex = index;
			UpdateLanguageText();
		}
	}

	/// <summary>
	/// Reads the table once; without the file every text is empty.
	/// </summary>
	static void LoadLanguages()
	{
		if (languages != null)
		{
			return;
		}

		languages = new List<Language>();
		string path = Path.Combine(AppContext.BaseDirectory, LanguagesFile);

		if (!File.Exists(path))
		{
			Debug.Log("Languages file not found: " + path);
			return;
		}

		string[] lines = File.ReadAllLines(path);

		if (lines.Length == 0)
		{
			return;
		}

		string[] names = lines[0].Split('\t');

		for (int i = 1; i < names.Length; i++)
		{
			languages.Add(new Language(names[i]));
		}

		for (int row = 1; row < lines.Length; row++)
		{
			string[] cells = lines[row].Split('\t');
			string key = cells[0].Trim();

			if (key.Length == 0)
			{
				continue;
			}

			for (int i = 0; i < languages.Count; i++)
			{
				languages[i].SetKeyValue(key, i + 1 < cells.Length ? cells[i + 1].Trim() : string.Empty);
			}
		}
	}
}
