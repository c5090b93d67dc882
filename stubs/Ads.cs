// Stand-ins for the ad plug-ins (AdMob, Chartboost through AdsTest, Unity Ads): no ad service is
// reached; each call says in one line what it would show.
using UnityEngine;

public class AdmobAd {
	public enum BannerAdType { Banner, SmartBanner }
	public enum AdLayout { Top, Bottom }

	static readonly AdmobAd instance = new AdmobAd ();
	public static AdmobAd Instance () { return instance; }

	public void LoadBannerAd (BannerAdType type, AdLayout layout) { Debug.Log ("AdMob banner loaded: " + type + " at " + layout); }
	public void ShowBannerAd () { Debug.Log ("AdMob banner shown"); }
}

public static class AdsTest {
	public static void InitializAds () { Debug.Log ("Ads initialized"); }
	public static void _LoadChartboostGameOver () { Debug.Log ("Chartboost interstitial loaded"); }
	public static void _ShowChartboostIntertitial () { Debug.Log ("Chartboost interstitial shown"); }
	public static void _ShowAdmobIntertitial () { Debug.Log ("AdMob interstitial shown"); }
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady () { return true; }
		public static void Show () { Debug.Log ("Unity Ads video shown"); }
	}
}
