// Stand-in for the ad, store and analytics services (ConsoliAds, IAPPlugin, GameAnalytics): they print what they are asked and the store never sells.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void ShowInterstitial(int sceneIndex)
	{
		Debug.Log("Ads: interstitial " + sceneIndex);
	}

	public void ShowBanner(int sceneIndex)
	{
		Debug.Log("Ads: banner " + sceneIndex);
	}
}

/// <summary>
/// The store answers unpaid: it reports no purchase and restores nothing.
/// </summary>
public static class IAPPlugin
{
	public static void BuyProduct(string productId)
	{
		Debug.Log("Store: " + productId + " not purchased");
	}

	public static void RestorePurchases()
	{
		Debug.Log("Store: nothing to restore");
	}
}

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus
	{
		Start,
		Complete,
		Fail
	}

	public static class GameAnalytics
	{
		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
		{
			Debug.Log("Analytics: " + progressionStatus + " " + progression01);
		}
	}
}
