using UnityEngine;

public class StatueControllerScript : MonoBehaviour
{
	private Animation animStatue;

	public AnimationClip pushClip;

	private void Start()
	{
		animStatue = base.gameObject.GetComponent<Animation>();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			MyGameConstants.killedByStatue = true;
			GamePlayManagerScript.Instance.failType = FailType.Statue;
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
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
		iTween.MoveTo(GamePlayManagerScript.Instance.playerChar, iTween.Hash("Y", (object)(GamePlayManagerScript.Instance.currentPlayer.transform.position.y + 3f), "Z", (object)(GamePlayManagerScript.Instance.currentPlayer.transform.position.z - 8f), "time", (object)0.5, "easetype", (object)iTween.EaseType.linear, "oncomplete", (object)"SpikeBallPullDownAnim", "oncompletetarget", (object)GamePlayManagerScript.Instance.gameObject));
		iTween.RotateTo(GamePlayManagerScript.Instance.playerChar, iTween.Hash("Z", (object)180, "time", (object)0.5, "easetype", (object)iTween.EaseType.linear));
	}

	private void HitAudioPlay()
	{
		AudioManager.Instance.hammerAudioSource.Play();
	}
}
