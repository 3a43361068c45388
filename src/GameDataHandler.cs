/*
 * Keeps the player's saved progress: totals, best steps, gift timers, unlocks and achievements,
 * in one serializable GameData reached through the static Instance. The data is read back from
 * PlayerPrefs as JSON when the handler wakes (a new GameData the first time) and written there
 * when the application pauses or quits, so nothing else has to call a save.
 */
using System;
using UnityEngine;

public class GameDataHandler : MonoBehaviour
{
	const string SaveKey = "GameData";

	public static GameDataHandler Instance;

	public GameData GameData;

	void Awake()
	{
		Instance = this;
		GameData = Load();
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			Save();
		}
	}

	void OnApplicationQuit()
	{
		Save();
	}

	GameData Load()
	{
		GameData data = null;

		if (PlayerPrefs.HasKey(SaveKey))
		{
			try
			{
				data = JsonUtility.FromJson<GameData>(PlayerPrefs.GetString(SaveKey));
			}
			catch (Exception)
			{
				// Unreadable save: start again from a new GameData.
				data = null;
			}
		}

		if (data == null)
		{
			return new GameData();
		}

		data.FitArrays();
		return data;
	}

	void Save()
	{
		if (GameData != null)
		{
			PlayerPrefs.SetString(SaveKey, JsonUtility.ToJson(GameData));
		}
	}
}

[Serializable]
public class GameData
{
	public int TotalGold;
	public int TotalKeys;
	public int TotalShields;
	public int TotalHints;
	public int BestSteps;
	public int HighestSteps;
	public int CheckPointsCrossed;
	public int GamePlayCount;
	public int CurrentLevel;

	public bool FirstFreeGift;
	public bool FirstFreeGiftClaimed;
	public bool CharUnlockFreeGift;
	public bool CharGiftClaimed;
	public bool AllCharactersUnlocked;
	public bool IsSubscription50Purchased;
	public bool TutorialCompleted;
	public bool isRated;

	/// <summary>
	/// Start times of the two gift timers as DateTime strings; "false" while a timer has not
	/// started.
	/// </summary>
	public string FirstGiftCurrentTime = "false";
	public string CharGiftCurrentTime = "false";

	/// <summary>
	/// 0 locked, 1 owned. Character 0 is the one a new player plays, so it starts owned.
	/// </summary>
	public int[] CardsStatus = new int[32];
	public int[] CharacterStatus = new int[12];
	public int[] GamePlayCharacterUnlockStatus = new int[10];
	public int[] AchievementStatus = new int[10];

	public GameData()
	{
		CharacterStatus[0] = 1;
	}

	/// <summary>
	/// Gives a loaded save arrays of the full length, keeping the stored values.
	/// </summary>
	internal void FitArrays()
	{
		CardsStatus = Fit(CardsStatus, 32);
		CharacterStatus = Fit(CharacterStatus, 12);
		GamePlayCharacterUnlockStatus = Fit(GamePlayCharacterUnlockStatus, 10);
		AchievementStatus = Fit(AchievementStatus, 10);

		if (FirstGiftCurrentTime == null)
		{
			FirstGiftCurrentTime = "false";
		}

		if (CharGiftCurrentTime == null)
		{
			CharGiftCurrentTime = "false";
		}
	}

	static int[] Fit(int[] values, int length)
	{
		if (values != null && values.Length >= length)
		{
			return values;
		}

		int[] fitted = new int[length];

		if (values != null)
		{
			Array.Copy(values, fitted, values.Length);
		}

		return fitted;
	}
}
