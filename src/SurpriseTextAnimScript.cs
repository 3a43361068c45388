/*
 * Each time the object is enabled, it slides in a panel, pops one randomly chosen text and slides
 * the panel out. iTween delays chain these steps, and OffText deactivates the object so the next
 * enable replays the sequence.
 */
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
		// Needs at least one entry; the integer Range excludes its upper bound, so every index can
		// be picked.
		surpriseText = surpriseTexts[Random.Range(0, surpriseTexts.Length)].gameObject;
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", 0.25, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.ScaleTo(surpriseText, iTween.Hash("scale", Vector3.one, "time", 0.45, "delay", 0.3, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		// Timeline: the pop ends at 0.75 s, the shrink runs from 1.5 to 1.75 s, and the slide-out
		// runs from 1.8 to 2.05 s.
		iTween.ScaleTo(surpriseText, iTween.Hash("scale", Vector3.zero, "time", 0.25, "delay", 1.5, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(gameObject, iTween.Hash("x", -800, "time", 0.25, "delay", 1.8, "easetype", iTween.EaseType.linear, "oncomplete", "OffText", "oncompletetarget", gameObject, "islocal", true));
	}

	private void OffText()
	{
		gameObject.SetActive(false);
	}
}
