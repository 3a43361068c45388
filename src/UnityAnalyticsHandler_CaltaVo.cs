/*
 * Sends game events and purchase records to Unity Analytics through one scene instance that other
 * scripts reach via the static Instance.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using System.Collections.Generic;

public class UnityAnalyticsHandler_CaltaVo : MonoBehaviour {

	/// <summary>
	/// Null until this component's Start runs, so calls made from other scripts' Awake see null.
	/// </summary>
	public static UnityAnalyticsHandler_CaltaVo Instance;

	void Start ()
	{
		Instance = this;
	}

	public void TrackEvent(string page)
	{
		Analytics.CustomEvent(page.ToString());
	}

	/// <summary>
	/// Uses the event name as its own parameter key: TrackEvent("LevelStart", 3) sends event
	/// "LevelStart" with {"LevelStart": 3}.
	/// </summary>
	public void TrackEvent(string page,int levelNo)
	{
		Dictionary<string, object> customEvent = new Dictionary<string, object>();
		customEvent.Add(page.ToString(), levelNo);
		Analytics.CustomEvent(page.ToString(), customEvent);
	}

	public void TrackPurchase(Product product)
	{
		Analytics.Transaction(product.definition.id, (decimal)product.metadata.localizedPrice, product.metadata.isoCurrencyCode);
	}
}
