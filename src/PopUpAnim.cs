/*
 * On each enable, grows every listed UI object from zero to full scale, staggered by 0.1 s per
 * index.
 */
using UnityEngine;

public class PopUpAnim : MonoBehaviour {

	public GameObject[] allUI;

	void OnEnable () {

		for (int i = 0; i < allUI.Length; i++) {

			allUI[i].transform.localScale=Vector3.one;		

			iTween.ScaleFrom(allUI[i],iTween.Hash("scale",Vector3.zero,"time",0.3f,"delay",0.1f*i,"easetype",iTween.EaseType.easeOutBack));

		}

	}
}
