/*
 * One place for the game's calls into the ad, billing and games-service plugins, reached through
 * the static Instance. A rewarded video that plays to its end gives the reward it was shown for;
 * purchases and prices go to the billing plugin; rating and more games open store pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class PluginManager : MonoBehaviour
{
	public enum InAppPriceType
	{
		Normal,
		Subscription
	}

	const string StorePageLink = "https://play.example/store/apps/details?id=com.example.game";

	public static PluginManager Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows a rewarded video; only a video watched to its end gives the reward.
	/// </summary>
	public void ShowRewardedVideoAd(int adIndex, RewardType_CaltaVo rewardType)
	{
		if (AdmobHandler_CaltaVo.Instance)
		{
			AdmobHandler_CaltaVo.Instance.ShowRewardedVideo(success =>
			{
				if (success)
				{
					GiveVideoReward(rewardType);
				}
			});
		}
	}

	void GiveVideoReward(RewardType_CaltaVo rewardType)
	{
		switch (rewardType)
		{
			case RewardType_CaltaVo.Revive:
				if (UIManager.Instance)
				{
					UIManager.Instance.PreLevelVideoSuccess();
				}
				break;

			case RewardType_CaltaVo.DoubleReward:
				if (UIManager.Instance)
				{
					UIManager.Instance.LevelFail_2X_Success();
				}
				break;

			case RewardType_CaltaVo.WatchVideoReward:
				if (UIManager.Instance)
				{
					UIManager.Instance.LevelFail_WatchVideoReward_Success();
				}
				break;

			case RewardType_CaltaVo.SpinVideoReward:
				if (SpinWheelControllerScript.Instance)
				{
					SpinWheelControllerScript.Instance.FreeSpinSuccess();
				}
				break;
		}
	}

	public void RequestInterstitial(int adIndex)
	{
		if (AdmobHandler_CaltaVo.Instance)
		{
			AdmobHandler_CaltaVo.Instance.RequestInterstitial(adIndex);
		}
	}

	public void ShowLevelFailedInterstitialAd()
	{
		if (AdmobHandler_CaltaVo.Instance)
		{
			AdmobHandler_CaltaVo.Instance.ShowInterstitial();
		}
	}

	/// <summary>
	/// Hands the purchase to the store. What a paid product gives is the billing side's work; an
	/// unpaid answer gives nothing.
	/// </summary>
	public void PurchaseProduct(int productIndex, InAppPriceType priceType)
	{
		if (InappPurchaseHandler.Instance)
		{
			InappPurchaseHandler.Instance.BuyProduct(productIndex, priceType == InAppPriceType.Subscription);
		}
	}

	/// <summary>
	/// Writes the store's price of the product into the text; without a price the text keeps its
	/// value.
	/// </summary>
	public void SetProductText(int productIndex, Text priceText, InAppPriceType priceType)
	{
		if (InappPurchaseHandler.Instance && priceText != null)
		{
			string price = InappPurchaseHandler.Instance.GetPrice(productIndex, priceType == InAppPriceType.Subscription);

			if (!string.IsNullOrEmpty(price))
			{
				priceText.text = price;
			}
		}
	}

	public void RateUS()
	{
		Application.OpenURL(StorePageLink);
	}

	public void MoreGames()
	{
		if (ServerDataHandler.Instance && ServerDataHandler.Instance.CommonData != null
			&& !string.IsNullOrEmpty(ServerDataHandler.Instance.CommonData.MoreGames))
		{
			Application.OpenURL(ServerDataHandler.Instance.CommonData.MoreGames);
		}
	}

	public void ShowLeaderboard()
	{
		if (GooglePlayGamesHandler.Instance)
		{
			GooglePlayGamesHandler.Instance.ShowLeaderboard();
		}
	}

	public void ShowAcheivments()
	{
		if (GooglePlayGamesHandler.Instance)
		{
			GooglePlayGamesHandler.Instance.ShowAchievements();
		}
	}
}
