/*
 * While enabled, loops a linear local move from resetPos toward xValue and yValue, restarting from
 * resetPos on each enable and stopping on disable.
 */
using UnityEngine;

public class ScrollOverButtonAnimScript : MonoBehaviour {

	public float xValue,yValue,animTime,delayTime;
	public Vector3 resetPos;

	// Use this for initialization
	void OnEnable () {

		gameObject.transform.localPosition=resetPos;
		iTween.MoveTo(gameObject,iTween.Hash("x",xValue,"y",yValue,"time",animTime,"delay",delayTime,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop,"islocal",true));

	}

	void OnDisable () {

		iTween.Stop(gameObject);
	}

}
