using UnityEngine;
using UnityEngine.UI;

public class SurpriseTextAnimScript : MonoBehaviour
{
	private GameObject surpriseText;

	public Text[] surpriseTexts;

	public static SurpriseTextAnimScript Instance;

	private void Awake()
	{
		Instance = this;
	}

	private void OnEnable()
	{
		for (int i = 0; i < surpriseTexts.Length; i++)
		{
			surpriseTexts[i].gameObject.transform.localScale = Vector3.zero;
		}
		surpriseText = surpriseTexts[Random.Range(0, surpriseTexts.Length)].gameObject;
		iTween.MoveTo(base.gameObject, iTween.Hash("x", (object)0, "time", (object)0.25, "easetype", (object)iTween.EaseType.linear, "islocal", (object)true));
		iTween.ScaleTo(surpriseText, iTween.Hash("scale", (object)Vector3.one, "time", (object)0.45, "delay", (object)0.3, "easetype", (object)iTween.EaseType.easeOutBack, "islocal", (object)true));
		iTween.ScaleTo(surpriseText, iTween.Hash("scale", (object)Vector3.zero, "time", (object)0.25, "delay", (object)1.5, "easetype", (object)iTween.EaseType.easeInBack));
		iTween.MoveTo(base.gameObject, iTween.Hash("x", (object)(-800), "time", (object)0.25, "delay", (object)1.8, "easetype", (object)iTween.EaseType.linear, "oncomplete", (object)"OffText", "oncompletetarget", (object)base.gameObject, "islocal", (object)true));
	}

	private void OffText()
	{
		base.gameObject.SetActive(false);
	}
}
