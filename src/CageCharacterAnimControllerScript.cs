/*
 * Plays a caged character's idle loop or one-shot celebration on its legacy Animation component.
 */
using UnityEngine;

public class CageCharacterAnimControllerScript : MonoBehaviour {
	
	private Animation animcharacter;

	public AnimationClip idleClip;
	public AnimationClip CelebrationClip;

	void Awake()
	{
		animcharacter = gameObject.GetComponent<Animation>();
	}

	/// <summary>
	/// The clip must be in the Animation component under the same name, or the lookup returns null
	/// and setting its speed throws.
	/// </summary>
	void PlayAnimation(AnimationClip clip,bool loopAnim,float aniSpeed = 1.0f)
	{
		if (loopAnim)
			animcharacter.wrapMode = WrapMode.Loop;
		else
			animcharacter.wrapMode = WrapMode.Once;
		
		animcharacter[clip.name].speed = aniSpeed;
		animcharacter.Play(clip.name);
	}

	public void CallIdleAnim()
	{
		PlayAnimation(idleClip,true);
	}

	public void CallCelebrationAnim()
	{
		PlayAnimation(CelebrationClip,false);
	}
}
