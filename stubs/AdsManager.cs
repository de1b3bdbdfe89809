// Stand-in for the ad network: no ad is shown; each call writes what would show. Ads close, and videos play to their end, at once.
using System;
using UnityEngine;

public static class AdsManager
{
	// The coins one free-coin video gives.
	public const int FreeCoinsReward=200;

	public static void ShowBanner(){ Debug.Log("ad: banner shown"); }

	public static void HideBanner(){ Debug.Log("ad: banner hidden"); }

	public static void ShowFullAds(Action onClosed,bool show)
	{
		Debug.Log("ad: full-screen ad");
		onClosed();
	}

	public static void ShowAdsLc(){ Debug.Log("ad: interstitial"); }

	public static bool HasRewardAds(){ return true; }

	public static void ShowRewardAds(){ ShowRewardAds(null,-1); }

	// kind -1 is a free-coin video, 0 a weapon's video, 1 the next level.
	public static void ShowRewardAds(Action onRewarded,int kind)
	{
		Debug.Log("ad: rewarded video "+kind);
		if(kind==-1){
			PlayerRManager.player.setCoins(PlayerRManager.player.coins+FreeCoinsReward);
		}
		if(onRewarded!=null) onRewarded();
	}
}
