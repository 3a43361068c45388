/*
 * Stands in for the ads plugin (mini banner, interstitial and rewarded video ads). No ad network is
 * reached: each call prints one line of what it did; a rewarded video plays to its end at once.
 */
using System;
using UnityEngine;

public class AdmobHandler_CaltaVo : MonoBehaviour
{
    public static AdmobHandler_CaltaVo Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowMiniBannerView()
    {
        Debug.Log("Ads: mini banner shown");
    }

    public void HideMiniBannerView()
    {
        Debug.Log("Ads: mini banner hidden");
    }

    public void RequestInterstitial(int adIndex)
    {
        Debug.Log("Ads: interstitial " + adIndex + " requested");
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ads: interstitial shown and closed");
    }

    /// <summary>Plays the rewarded video to its end at once and reports success.</summary>
    public void ShowRewardedVideo(Action<bool> onDone)
    {
        Debug.Log("Ads: rewarded video played to its end");
        if (onDone != null)
            onDone(true);
    }
}
