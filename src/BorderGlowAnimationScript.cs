/*
 * Pulses an object's transparency between 0.1 and full alpha by alternating fades of 0.75 s each.
 */
using UnityEngine;

public class BorderGlowAnimationScript : MonoBehaviour 
{
	void OnEnable () 
	{
		FadeOutGameObject();
	}

	void FadeOutGameObject()
	{
		AlphaScript.AlphFade(gameObject,0.1f,0.75f,0, iTween.EaseType.linear, true);
		// Waits exactly the fade time so the fade back begins as this one ends, giving a 1.5 s
		// cycle.
		Invoke("FadeInGameObject",0.75f);
	}

	void FadeInGameObject()
	{
		AlphaScript.AlphFade(gameObject,1f,0.75f,0, iTween.EaseType.linear, true);
		Invoke("FadeOutGameObject",0.75f);
	}

	void OnDisable()
	{
		// Cancels the pending step so no new fade starts on an inactive object.
		CancelInvoke("FadeOutGameObject");
		CancelInvoke("FadeInGameObject");
	}
}
