/*
 * Bobs an arrow back and forth in local space with iTween while it is enabled, on one axis chosen
 * by inspector flags, and stops it when disabled.
 */
using UnityEngine;

public class ArrowAnimation : MonoBehaviour {

	public bool downAnim,upAnim,leftAnim;

	void OnEnable () {
	
		// Only the first set flag is used; with none set, the arrow stays still.
		if (downAnim)
		{
			// The ping-pong loop moves between the start position and local y 120, taking 0.5 s
			// each way.
			iTween.MoveTo(gameObject,iTween.Hash("y", 120, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal",true));
		}
		else if(upAnim)
		{
			iTween.MoveTo(gameObject,iTween.Hash("y", -120, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal",true));
		}
		else if(leftAnim)
		{
			iTween.MoveTo(gameObject,iTween.Hash("x", -120, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal",true));
		}
	}
	
	void OnDisable () {
	
		// Stopping all tweens here keeps a later re-enable from stacking a second loop on the
		// first.
		iTween.Stop(gameObject);
	}
}
