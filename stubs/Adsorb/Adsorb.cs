// Stand-in for the Adsorb ad SDK. No ad service is reached: the setup reports a helper and a success ad ready,
// a helper ad grants its reward at once, and the other callbacks are raised only by whoever plays the ad network.
using System;
using UnityEngine;

public static class AdsorbEvents
{
	public static Action adsorbOnInterstitialAdsAvailable, adsorbOnInterstitialAdDismissed, adsorbOnInterstitialAdFailed;
	public static Action<string> adsorbOnSuccessRewardedAdReady, adsorbOnSuccessRewardedAdUnavailable, adsorbOnSuccessRewardedAdDismissed, adsorbOnSuccessRewardedAdFailed, adsorbOnSuccessRewardGranted;
	public static Action<string> adsorbOnHelperRewardedAdReady, adsorbOnHelperRewardedAdUnavailable, adsorbOnHelperRewardedAdDismissed, adsorbOnHelperRewardedAdFailed, adsorbOnHelperRewardGranted;
	public static Action<string> adsorbOnNeutralRewardedAdReady, adsorbOnNeutralRewardedAdUnavailable, adsorbOnNeutralRewardedAdDismissed, adsorbOnNeutralRewardedAdFailed, adsorbOnNeutralRewardGranted;
	public static Action<int> adsorbOnVirtualCurrencyGranted;
	public static Action adsorbOnShowMoreGamesDismissed;
}

public static class AdsorbAds
{
	static string helperAdType, successAdType;

	public static void FilterHelperAds (string[] networks, string adType) { helperAdType = adType; }
	public static void FilterSuccessAds (string[] networks, string adType) { successAdType = adType; }

	public static void SetHelperAdsAutoMode (string title, string message, string reward, string button, bool autoShow) {
		Debug.Log("Adsorb: helper ads auto mode: " + title + " / " + message + " / " + reward + " / " + button + " / " + autoShow);
	}

	public static void SetSuccessAdsAutoMode (string title, string message, bool autoShow) {
		Debug.Log("Adsorb: success ads auto mode: " + title + " / " + message + " / " + autoShow);
	}

	public static void RewardedAdSetupComplete () {
		AdsorbEvents.adsorbOnHelperRewardedAdReady?.Invoke(helperAdType);
		AdsorbEvents.adsorbOnSuccessRewardedAdReady?.Invoke(successAdType);
	}

	public static void ShowHelperAd (string placement, object options) {
		AdsorbEvents.adsorbOnHelperRewardGranted?.Invoke(helperAdType);
		AdsorbEvents.adsorbOnHelperRewardedAdDismissed?.Invoke(helperAdType);
	}

	public static void ShowNewsletter () { Debug.Log("Adsorb: newsletter shown"); }
	public static void ReportAchievement (string name) { Debug.Log("Adsorb: achievement " + name); }
}
