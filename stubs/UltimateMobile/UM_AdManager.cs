// Stand-in for the mobile plug-in's ad network. No ads are fetched: a video loads at once, and showing an ad
// reports itself.
using System;
using UnityEngine;

public static class UM_AdManager
{
	public static event Action<string, int> OnRewarded;
	public static event Action OnRewardedVideoLoaded;
	public static event Action OnRewardedVideoAdClosed;
	public static bool isAdRemoved;
	public static bool IsRewardedVideoReady { get; private set; }

	public static void ResetActions()
	{
		OnRewarded = null;
		OnRewardedVideoLoaded = null;
		OnRewardedVideoAdClosed = null;
	}

	public static void Init()
	{
		Debug.Log("Ads: ready");
	}

	public static void LoadInterstitialAd()
	{
	}

	public static void LoadRewardedVideoAd()
	{
		IsRewardedVideoReady = true;
		OnRewardedVideoLoaded?.Invoke();
	}

	public static void ShowRewardedVideoAd()
	{
		if (!IsRewardedVideoReady)
			return;
		IsRewardedVideoReady = false;
		Debug.Log("Ads: rewarded video shown");
		OnRewarded?.Invoke("coins", 50);
		OnRewardedVideoAdClosed?.Invoke();
	}

	public static void ShowInterstitialAd()
	{
		if (!isAdRemoved)
			Debug.Log("Ads: interstitial shown");
	}
}
