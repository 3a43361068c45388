/*
 * On player contact, flags a key as collected, adds one to the saved key count, hides the key and
 * plays its sound.
 */
using UnityEngine;

public class KeyCollectionScript : MonoBehaviour 
{
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			MyGameConstants.collectedKey = true;
			GameDataHandler.Instance.GameData.TotalKeys++; 
			gameObject.SetActive(false);

			AudioManager.Instance.keyAudioSource.Play();
		}
	}
}
