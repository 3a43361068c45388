/*
 * Serializable holder for ad lists, promo, share and rate popups, ad delays, banner flags,
 * version, discounts and special offers, so Unity serialization can fill them as one object.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BaseData {

	/// <summary>
	/// Four separate lists of ADS entries, one per kind of ad.
	/// </summary>
	public List<ADS> MenuAds;
	public List<ADS> VideoAds;
	public List<ADS> RewardVideoAds;
	public List<ADS> InterstitialAds;
	public Promo Promo;
	public Share Share;
	public RatePopUp RatePopUp;
	public SharePopUp SharePopUp;
	public AdsDelay AdsDelay;
	public bool isBannerAdAvailable;
	public bool isMiniBannerAdAvailable;
	public Version version;
	public GameDiscount GameDiscount;
	public bool IncludeNonConsumableInSubscription;
	public SpecialOffers SpecialOffers;
}
