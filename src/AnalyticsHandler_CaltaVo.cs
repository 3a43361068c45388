/*
 * Receives the game's page and button events through the static Instance and hands each one to
 * the Unity Analytics handler as a custom event named after the page.
 */
using UnityEngine;

public class AnalyticsHandler_CaltaVo : MonoBehaviour
{
	public static AnalyticsHandler_CaltaVo Instance;

	void Awake()
	{
		Instance = this;
	}

	public void SetReachedPage(string page)
	{
		// The Unity Analytics handler sets its Instance in Start; events before that are dropped.
		if (UnityAnalyticsHandler_CaltaVo.Instance)
		{
			UnityAnalyticsHandler_CaltaVo.Instance.TrackEvent(page);
		}
	}
}
