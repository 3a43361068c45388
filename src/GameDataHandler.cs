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
		return PlayerPrefs.HasKey(SaveKey) ? JsonUtility.FromJson<GameData>(PlayerPrefs.GetString(SaveKey)) : new GameData();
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
	public int[] CharacterStatus = new int[MyGameConstants.TotalCharacters];
	public int[] GamePlayCharacterUnlockStatus = new int[MyGameConstants.GamePlayUnlockTotalCharacters];
	public int[] AchievementStatus = new int[MyGameConstants.TotalInGameAchievements];

	public GameData()
	{
		CharacterStatus[0] = 1;
	}
}
