/*
 * When the player walks into a cage or gift-box trigger, this records the checkpoint reached and
 * either frees the caged character with sound and celebration or prepares a gift box, then opens
 * the matching page after 1.75 s. The cage order becomes a zero-based index, tempValue, which
 * picks the character, name, image, power, voice and gift box, and its one-based value is saved as
 * CheckPointsCrossed. The trigger collider is disabled after the first hit, so each cage fires
 * once.
 */
using UnityEngine;

public class CageUnlockCharacterScript : MonoBehaviour {

	public CageOrder cageOrder;
	public ColliderStatus colliderStatus;

	/// <summary>
	/// Every cage sets this in Awake, so it points to whichever cage woke last.
	/// </summary>
	public static CageUnlockCharacterScript Instance;

	/// <summary>
	/// Zero-based slot for this cage, kept for the delayed page methods; it stays 0 if cageOrder
	/// matches none of the ten cases.
	/// </summary>
	private int tempValue;

	void Awake()
	{
		Instance = this;
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player")
		{
			MyGameConstants.unlockingInProgress = true;
			GamePlayManagerScript.Instance.gameStatus = GameStatus.CharacterUnlock;

			// Example: Third gives tempValue 2 and CheckPointsCrossed 3; an unmatched order leaves
			// CheckPointsCrossed as it was.
			if(cageOrder == CageOrder.First)
			{
				tempValue = 0;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 1;
			}
			else if(cageOrder == CageOrder.Second)
			{
				tempValue = 1;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 2;
			}
			else if(cageOrder == CageOrder.Third)
			{
				tempValue = 2;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 3;
			}
			else if(cageOrder == CageOrder.Fourth)
			{
				tempValue = 3;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 4;
			}
			else if(cageOrder == CageOrder.Fifth)
			{
				tempValue = 4;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 5;
			}
			else if(cageOrder == CageOrder.Sixth)
			{
				tempValue = 5;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 6;
			}
			else if(cageOrder == CageOrder.Seventh)
			{
				tempValue = 6;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 7;
			}
			else if(cageOrder == CageOrder.Eight)
			{
				tempValue = 7;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 8;
			}
			else if(cageOrder == CageOrder.Nineth)
			{
				tempValue = 8;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 9;
			}
			else if(cageOrder == CageOrder.Tenth)
			{
				tempValue = 9;
				GameDataHandler.Instance.GameData.CheckPointsCrossed = 10;
			}

            MyGameConstants.cageOrder = cageOrder;

			if(colliderStatus == ColliderStatus.Cage)
			{
				// Drops the cage to y -0.5 over half a second.
				iTween.MoveTo (gameObject , iTween.Hash ("y", -0.5, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutBack));

				// Marks this character as unlocked in the saved game data.
				GameDataHandler.Instance.GameData.GamePlayCharacterUnlockStatus[tempValue] = 1;
				GamePlayManagerScript.Instance.unlockingCharacters[tempValue].transform.GetChild(0).GetComponent<CageCharacterAnimControllerScript>().CallCelebrationAnim();

				AudioManager.Instance.gamePlayAudioSource.Stop();
				PlayHappySound();
				AudioManager.Instance.rocketAudioSource.Play();
				// The celebration effect starts at 0.75 s and the unlock page at 1.75 s, after the
				// cage drop and sounds.
				GamePlayManagerScript.Instance.Invoke("ShowCelebrationEffect",0.75f);
				Invoke("OpenCharacterUnlockPage",1.75f);

			}
			else if(colliderStatus == ColliderStatus.GiftBox)
			{
				Invoke("OpenGiftBoxPage",1.75f);
			}

			UIManager.Instance.AllPagesOff();
			// Keeps a second entry from running the unlock again.
			gameObject.GetComponent<BoxCollider>().enabled = false;

			GamePlayManagerScript.Instance.LoopThemesOnCharacterMoving(GameDataHandler.Instance.GameData.CheckPointsCrossed);

		}
	}

	void OpenCharacterUnlockPage()
	{
		// Hides every name by scaling it to zero, and hides every power, before showing only this
		// cage's pair.
		for(int i=0;i<UIManager.Instance.cageCharacterNames.Length;i++)
		{
			UIManager.Instance.cageCharacterNames[i].transform.localScale = Vector3.zero;
		}
		for(int i=0;i<UIManager.Instance.cageCharacterPowers.Length;i++)
		{
			UIManager.Instance.cageCharacterPowers[i].SetActive(false);
		}

		UIManager.Instance.cageCharacterNames[tempValue].transform.localScale = Vector3.one;
		UIManager.Instance.charUnlockPageImage.sprite = UIManager.Instance.cageUnlockCharactersAllImages[tempValue];
		// Removes the in-scene character once its unlock page shows it.
		GamePlayManagerScript.Instance.unlockingCharacters[tempValue].SetActive(false);
		MyGameConstants.GamePlayUnlockingCharacterPage.SetActive(true);
		UIManager.Instance.cageCharacterPowers[tempValue].SetActive(true);
		AudioManager.Instance.fireWorksAudioSource.Stop();
	}

	void OpenGiftBoxPage()
	{
		GamePlayManagerScript.Instance.giftBox[tempValue].SetActive(false);
		MyGameConstants.GamePlayGiftBoxPage.SetActive(true);
		AudioManager.Instance.fireWorksAudioSource.Stop();
	}

	void PlayHappySound()
	{
		// Slot 0 plays voice 6 and slots 1 to 9 play voice slot plus 10, so slot 3 plays 13.
		if(tempValue == 0)
			AudioManager.Instance.characterAudioSource[6].Play();
		else if(tempValue == 1)
			AudioManager.Instance.characterAudioSource[11].Play();
		else if(tempValue == 2)
			AudioManager.Instance.characterAudioSource[12].Play();
		else if(tempValue == 3)
			AudioManager.Instance.characterAudioSource[13].Play();
		else if(tempValue == 4)
			AudioManager.Instance.characterAudioSource[14].Play();
		else if(tempValue == 5)
			AudioManager.Instance.characterAudioSource[15].Play();
		else if(tempValue == 6)
			AudioManager.Instance.characterAudioSource[16].Play();
		else if(tempValue == 7)
			AudioManager.Instance.characterAudioSource[17].Play();
		else if(tempValue == 8)
			AudioManager.Instance.characterAudioSource[18].Play();
		else if(tempValue == 9)
			AudioManager.Instance.characterAudioSource[19].Play();
	}
}
