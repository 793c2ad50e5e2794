// Stand-in for the AdMob plug-in for Unity (the AdMobPlugin component that Menu.cs requires). There is no ad
// network here: a banner shows nothing, and each interstitial request fails to load, so Menu goes on to the race.
using System;
using UnityEngine;

#pragma warning disable 67
public class AdMobPlugin : MonoBehaviour {
	public enum AdSize { Banner }

	public static event Action AdClosed, AdFailedToLoad, AdLeftApplication, AdOpened;
	public static event Action InterstitialClosed, InterstitialFailedToLoad, InterstitialLeftApplication, InterstitialOpened, InterstitialLoaded;

	public void CreateBanner(string bannerUnit, AdSize size, bool top, string interstitialUnit, bool testing) {
	}

	public void RequestAd() {
	}

	public void RequestInterstitial() {
		if (InterstitialFailedToLoad != null)
			InterstitialFailedToLoad();
	}

	public void ShowInterstitial() {
	}
}
