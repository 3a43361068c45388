/*
 * Builds the game-over page each time it is enabled. It resets and replays the pop-in animations,
 * shows one of two share buttons with a matching glow, and compares this run's steps with the
 * saved best. A new best is saved and celebrated after 1.35 seconds; otherwise a random header
 * text pops in after the same delay. It then shows the run's gold (UIManager.ShowLevelFailPage has
 * added it to the total), reports the steps to the leaderboard when signed in, runs the achievement
 * check and unlocks reward cards. The static MyGameConstants run values must hold this run's
 * results when the page is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailPageScript : MonoBehaviour 
{
	/// <summary>
	/// These elements pop in one after another: element i starts 0.05*i seconds late, so index 4
	/// waits 0.2 seconds.
	/// </summary>
	public GameObject[] allUI;
	public GameObject surpassedText;
	public GameObject CongratulationStrip;
	public GameObject glowEffect;

	public Text percentText;
	public Text bestStepsText;
	public Text currentStepsText;
	public Text currentGoldText;
	/// <summary>
	/// Alternative header texts for a run without a new best. All are shrunk to zero scale on
	/// enable, and one of them is revealed later.
	/// </summary>
	public GameObject[] allHeaderTexts; 

	public GameObject twittershareBtn;
	public GameObject instaShareBtn;
	/// <summary>
	/// After OnEnable exactly one of these overlays is active, and indices 2 and 3 depend on which
	/// share button was chosen.
	/// </summary>
	public GameObject[] allButtonGlowImages;

	/// <summary>
	/// Coin toss that picks the share button: 0 shows Twitter, 1 shows Instagram.
	/// </summary>
	private int shareButtonValue;
	private int buttonGlowImageValue;
	private int tempHeaderTextValue;

	public void OnEnable ()
	{
		// The celebration pieces start hidden so that a previous showing does not carry over into
		// this one.
		surpassedText.SetActive(false);
		CongratulationStrip.SetActive(false);
		glowEffect.SetActive(false);

		for(int i = 0; i < allHeaderTexts.Length; i++)
		{
			allHeaderTexts[i].transform.localScale = Vector3.zero;
			// Stopping running tweens keeps a header that was left mid-animation last time from
			// growing back after it is zeroed.
			iTween.Stop(allHeaderTexts[i]);
		}

		for(int i = 0; i < allButtonGlowImages.Length; i++)
		{
			allButtonGlowImages[i].SetActive(false);
		}
		// With int bounds, Random.Range excludes the upper bound, so with four glow images this
		// picks a value from 0 to 3.
		buttonGlowImageValue = UnityEngine.Random.Range(0,allButtonGlowImages.Length);
		shareButtonValue = UnityEngine.Random.Range(0, 2);
		if(shareButtonValue == 0)
		{
			twittershareBtn.SetActive(true);
			instaShareBtn.SetActive(false);

			// While Twitter is showing, a roll of 3 becomes 2, so glow 3 never lights; rolls 0, 1,
			// 2, 3 give 0, 1, 2, 2.
			if(buttonGlowImageValue == 3)
			{
				buttonGlowImageValue = 2;
			}
		}
		else if(shareButtonValue == 1)
		{
			twittershareBtn.SetActive(false);
			instaShareBtn.SetActive(true);

			// While Instagram is showing, a roll of 2 becomes 3, so glow 2 never lights in this
			// branch.
			if(buttonGlowImageValue == 2)
			{
				buttonGlowImageValue = 3;
			}
		}
		allButtonGlowImages[buttonGlowImageValue].SetActive(true);

		for(int i = 0; i < allUI.Length; i++)
		{
			// The scale is reset to one first because ScaleFrom animates from zero back to the
			// object's current scale. A zero scale left over from an earlier run would animate
			// nothing.
			allUI[i].transform.localScale = Vector3.one;
			iTween.ScaleFrom(allUI[i], iTween.Hash("scale", Vector3.zero, "time", 0.3f, "delay", 0.05f * i, "easetype", iTween.EaseType.easeOutBack));
		}

		// Only a strictly greater step count is a new best; matching the best takes the
		// header-text branch.
		if(MyGameConstants.currentSteps > GameDataHandler.Instance.GameData.BestSteps)
		{
			// The best is written before bestStepsText is filled below, so the page shows the new
			// value.
			GameDataHandler.Instance.GameData.BestSteps = MyGameConstants.currentSteps;
			// The percentage is a random value between 65.56 and 75.56 shown with two decimals; it
			// is not derived from any score.
			percentText.text = UnityEngine.Random.Range(65.56f,75.56f).ToString("F2") + "%";
			surpassedText.SetActive(true);
			// Invoke calls the method by its name as a string, so renaming ShowCelebrationEffect
			// without changing this string silently stops the effect.
			Invoke("ShowCelebrationEffect", 1.35f);
		}
		else if(MyGameConstants.currentSteps <= GameDataHandler.Instance.GameData.BestSteps)
		{
			Invoke("ShowHeaderTextEffect", 1.35f);
		}

		bestStepsText.text = GameDataHandler.Instance.GameData.BestSteps.ToString();
		currentStepsText.text = MyGameConstants.currentSteps.ToString();
		currentGoldText.text = MyGameConstants.currentGoldEarned.ToString();

        // The score is sent only when the handler exists and reports a signed-in player; otherwise
        // nothing is reported.
        if(GooglePlayGamesHandler.Instance && GooglePlayGamesHandler.Instance.isSignIn)
        {
            GooglePlayGamesHandler.Instance.ReportScore("YOUR_LEADERBOARD_ID", MyGameConstants.currentSteps);
        }

		if(UIManager.Instance)
		{
			UIManager.Instance.AchievementsUnlockCheck ();
		}

		// Card unlocks read currentSteps and the character unlock flags, not BestSteps, so only
		// this run's count counts toward the step cards.
		CheckCardUnlock();
	}
	
	/// <summary>
	/// Called 1.35 seconds after enable on a new best; it turns on the glow together with the
	/// strip.
	/// </summary>
	private void ShowCelebrationEffect ()
	{
		CongratulationStrip.SetActive(true);
		CongratulationStrip.transform.localScale = Vector3.one;
		// Giving x, y and z as 5 starts the strip at five times its full size and shrinks it to
		// one, with an overshoot at the end.
		iTween.ScaleFrom(CongratulationStrip, iTween.Hash("x",5,"y",5,"z",5, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

		glowEffect.SetActive(true);
	}

	private void ShowHeaderTextEffect ()
	{
		// Picks one header text at random; the others keep the zero scale that OnEnable gave them.
		tempHeaderTextValue = UnityEngine.Random.Range(0,allHeaderTexts.Length);
		allHeaderTexts[tempHeaderTextValue].transform.localScale = Vector3.one;
		iTween.ScaleFrom(allHeaderTexts[tempHeaderTextValue], iTween.Hash("x",5,"y",5,"z",5, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// Sets each card from 0 to 1 when its step threshold or character flag is met. Any other
	/// stored value is left unchanged, so unlocks never revert here.
	/// </summary>
	private void CheckCardUnlock()
	{
		// Step cards use this run's steps. For example, 45 steps unlocks cards 0, 1, 3 and 4 if
		// they are still at 0.
		if(MyGameConstants.currentSteps >= 10)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[0] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[0] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 20)
		{	
			if(GameDataHandler.Instance.GameData.CardsStatus[1] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[1] = 1;
			}
		}
		// Character cards depend on the saved unlock flag, so they unlock on any run once that
		// character's flag is 1.
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.SAW_PRO] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[2] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[2] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 30)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[3] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[3] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 40)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[4] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[4] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.KNIFE] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[5] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[5] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 50)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[6] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[6] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 60)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[7] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[7] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 70)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[8] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[8] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 80)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[9] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[9] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.WOLF] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[10] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[10] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 90)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[11] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[11] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 100)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[12] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[12] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.TASMANIAN_DEVIL] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[13] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[13] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 120)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[14] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[14] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 130)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[15] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[15] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.SHARK] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[16] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[16] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 140)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[17] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[17] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 150)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[18] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[18] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 160)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[19] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[19] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.MILITARY] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[20] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[20] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 180)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[21] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[21] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 190)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[22] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[22] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.COWBOY] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[23] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[23] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 200)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[24] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[24] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 210)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[25] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[25] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.FIREMAN] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[26] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[26] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.SPIDERMAN] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[27] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[27] = 1;
			}
		}
		if(GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[(int)MyGameConstants.GamePlayCharacterId.HULK] == 1)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[28] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[28] = 1;
			}
		}
		// The last step cards need 220, 240 and 250 steps, so a run of 250 or more meets every
		// step threshold in this method.
		if(MyGameConstants.currentSteps >= 220)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[29] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[29] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 240)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[30] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[30] = 1;
			}
		}
		if(MyGameConstants.currentSteps >= 250)
		{
			if(GameDataHandler.Instance.GameData.CardsStatus[31] == 0)
			{
				GameDataHandler.Instance.GameData.CardsStatus[31] = 1;
			}
		}
	}
}
