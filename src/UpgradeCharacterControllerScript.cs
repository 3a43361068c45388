/*
 * Plays a randomly chosen idle clip on loop and, after that clip's length, re-invokes itself to
 * pick another; disabling the object cancels the pending re-invoke.
 */
using UnityEngine;

public class UpgradeCharacterControllerScript : MonoBehaviour
{

	private Animation animChar;
	public AnimationClip[]idleClips;

	private int idleClipIndex;

	void OnEnable()
	{
		animChar = GetComponent <Animation>();

		PlayIdleAnim ();
	}

	void PlayIdleAnim()
	{
		idleClipIndex = Random.Range (0, idleClips.Length);

		animChar.wrapMode = WrapMode.Loop;
		animChar [idleClips [idleClipIndex].name].speed = 1f;
		animChar.Play (idleClips [idleClipIndex].name);
		Invoke ("PlayIdleAnim", idleClips [idleClipIndex].length);
	}

	void OnDisable()
	{
		CancelInvoke ("PlayIdleAnim");
	}
}
