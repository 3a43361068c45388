/*
 * Plays a statue push that knocks the player off when the player enters this object's trigger. It
 * then hands off to the game manager's fall and fail sequence on a timed schedule: hit sound at
 * 0.65 s, fall at 0.85 s, pre-fail page at 2 s.
 */
using UnityEngine;

public class StatueControllerScript : MonoBehaviour
{
	private Animation animStatue;

	public AnimationClip pushClip;

	private void Start()
	{
		animStatue = gameObject.GetComponent<Animation>();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			MyGameConstants.killedByStatue = true;
			GamePlayManagerScript.Instance.failType = FailType.Statue;
			// Disabling the collider makes the trigger fire only once.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			animStatue.Play(pushClip.name);
			AudioManager.Instance.gamePlayAudioSource.Stop();
			UIManager.Instance.AllPagesOff();
			Invoke("HitAudioPlay", 0.65f);
			Invoke("PlayerFall", 0.85f);
			GamePlayManagerScript.Instance.Invoke("ShowPreLevelFail", 2f);
		}
	}

	private void PlayerFall()
	{
		MyGameConstants.killedByStatue = false;
		GamePlayManagerScript.Instance.PlayerShoutingSound();
		GamePlayManagerScript.Instance.gameStatus = GameStatus.PreLevelFail;
		// Moves playerChar to 3 units above and 8 behind currentPlayer's position over 0.5 s, then
		// calls SpikeBallPullDownAnim on the manager.
		iTween.MoveTo(GamePlayManagerScript.Instance.playerChar, iTween.Hash("Y", GamePlayManagerScript.Instance.currentPlayer.transform.position.y + 3f, "Z", GamePlayManagerScript.Instance.currentPlayer.transform.position.z - 8f, "time", 0.5, "easetype", iTween.EaseType.linear, "oncomplete", "SpikeBallPullDownAnim", "oncompletetarget", GamePlayManagerScript.Instance.gameObject));
		iTween.RotateTo(GamePlayManagerScript.Instance.playerChar, iTween.Hash("Z", 180, "time", 0.5, "easetype", iTween.EaseType.linear));
	}

	private void HitAudioPlay()
	{
		AudioManager.Instance.hammerAudioSource.Play();
	}
}
