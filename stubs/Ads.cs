// Plain stand-ins for the ad SDKs that the game calls (Unity Ads, Heyzap, the AdMob demo script
// and Tappx), which can't be had here: each prints what it is asked and shows nothing, and no ad
// is ever ready.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId)
		{
			Engine.Print("Unity Ads: Initialize " + gameId);
		}

		public static bool IsReady()
		{
			return false;
		}

		public static void Show()
		{
			Engine.Print("Unity Ads: Show");
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options)
		{
			Engine.Print("Heyzap: Start " + publisherId);
		}
	}

	public static class HZInterstitialAd
	{
		public static bool IsAvailable()
		{
			return false;
		}

		public static void Show()
		{
			Engine.Print("Heyzap: interstitial");
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void RequestInterstitial()
	{
		Engine.Print("AdMob: request interstitial");
	}

	public void ShowInterstitial()
	{
		Engine.Print("AdMob: show interstitial");
	}
}

public class TappxManagerUnity
{
	public static TappxManagerUnity instance = new TappxManagerUnity();

	public void interstitialShow()
	{
		Engine.Print("Tappx: interstitial");
	}
}
