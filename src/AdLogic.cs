/*
 * Keeps one live component that turns ad SDK events into three static availability flags (Success,
 * Helper, Neutral) and credits coins stored under the PlayerPrefs key "coins" when a reward is
 * granted. OnEnable subscribes the handlers, configures the helper and success ads, and then calls
 * RewardedAdSetupComplete; OnDisable removes the same handlers. A Ready event sets its flag true.
 * Unavailable, Dismissed, Failed and Granted events set it false. Each path that credits coins
 * then refreshes every active CoinLabel it finds, so the shown totals match the stored value.
 */
using UnityEngine;

public class AdLogic : MonoBehaviour
{
	public static bool SuccessRewardAvailable;
	public static bool HelperRewardAvailable = false;
	public static bool NeutralRewardAvailable;
	
	private static AdLogic instance;
	
	private void OnEnable()
	{
		// A second copy destroys its own object and returns before subscribing, so each SDK event
		// reaches only one handler. Without this, a coin reward would be credited once per copy.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		else 
		{
			// The field is never cleared, so if the first instance is disabled and enabled again
			// it passes this check because instance equals this.
			instance = this;
		}
		
		// Every subscription here has a matching removal in OnDisable, and both lists must be
		// changed together.
		AdsorbEvents.adsorbOnInterstitialAdsAvailable += adsorbOnInterstitialAdsAvailable;
		AdsorbEvents.adsorbOnInterstitialAdDismissed += adsorbOnInterstitialAdDismissed;
		AdsorbEvents.adsorbOnInterstitialAdFailed += adsorbOnInterstitialAdFailed;
		
		AdsorbEvents.adsorbOnSuccessRewardedAdReady += adsorbOnSuccessRewardedAdReady;
		AdsorbEvents.adsorbOnSuccessRewardedAdUnavailable += adsorbOnSuccessRewardedAdUnavailable;
		AdsorbEvents.adsorbOnSuccessRewardedAdDismissed += adsorbOnSuccessRewardedAdDismissed;
		AdsorbEvents.adsorbOnSuccessRewardedAdFailed += adsorbOnSuccessRewardedAdFailed;
		AdsorbEvents.adsorbOnSuccessRewardGranted += adsorbOnSuccessRewardGranted;
		
		AdsorbEvents.adsorbOnHelperRewardedAdReady += adsorbOnHelperRewardedAdReady;
		AdsorbEvents.adsorbOnHelperRewardedAdUnavailable += adsorbOnHelperRewardedAdUnavailable;
		AdsorbEvents.adsorbOnHelperRewardedAdDismissed += adsorbOnHelperRewardedAdDismissed;
		AdsorbEvents.adsorbOnHelperRewardedAdFailed += adsorbOnHelperRewardedAdFailed;
		AdsorbEvents.adsorbOnHelperRewardGranted += adsorbOnHelperRewardGranted;
		
		AdsorbEvents.adsorbOnNeutralRewardedAdReady += adsorbOnNeutralRewardedAdReady;
		AdsorbEvents.adsorbOnNeutralRewardedAdUnavailable += adsorbOnNeutralRewardedAdUnavailable;
		AdsorbEvents.adsorbOnNeutralRewardedAdDismissed += adsorbOnNeutralRewardedAdDismissed;
		AdsorbEvents.adsorbOnNeutralRewardedAdFailed += adsorbOnNeutralRewardedAdFailed;
		AdsorbEvents.adsorbOnNeutralRewardGranted += adsorbOnNeutralRewardGranted;
		
		AdsorbEvents.adsorbOnVirtualCurrencyGranted += adsorbOnVirtualCurrencyGranted;
		AdsorbEvents.adsorbOnShowMoreGamesDismissed += adsorbOnShowMoreGamesDismissed;
		
		Debug.Log("Setting up ads");
		// The helper prompt promises 1,000,000 coins, and adsorbOnHelperRewardGranted credits a
		// hard-coded 1000000, so the two must be edited together.
		AdsorbAds.FilterHelperAds(null, "survey");
		AdsorbAds.SetHelperAdsAutoMode("Need more Coins?", "Complete a quick survey for 1 million coins!", "1,000,000", "Collect Coins", false);
		
		AdsorbAds.FilterSuccessAds(null, "video");
		AdsorbAds.SetSuccessAdsAutoMode("Level Complete", "x10 Coin Multiplier", true);
		// This call comes after both the helper and success ad configuration calls.
		AdsorbAds.RewardedAdSetupComplete();
	}
	
	/// <summary>
	/// Removing the handlers stops a disabled or destroyed object from receiving SDK events. For a
	/// duplicate that returned early in OnEnable, these removals find nothing to remove.
	/// </summary>
	private void OnDisable()
	{
		AdsorbEvents.adsorbOnInterstitialAdsAvailable -= adsorbOnInterstitialAdsAvailable;
		AdsorbEvents.adsorbOnInterstitialAdDismissed -= adsorbOnInterstitialAdDismissed;
		AdsorbEvents.adsorbOnInterstitialAdFailed -= adsorbOnInterstitialAdFailed;
		
		AdsorbEvents.adsorbOnSuccessRewardedAdReady -= adsorbOnSuccessRewardedAdReady;
		AdsorbEvents.adsorbOnSuccessRewardedAdUnavailable -= adsorbOnSuccessRewardedAdUnavailable;
		AdsorbEvents.adsorbOnSuccessRewardedAdDismissed -= adsorbOnSuccessRewardedAdDismissed;
		AdsorbEvents.adsorbOnSuccessRewardedAdFailed -= adsorbOnSuccessRewardedAdFailed;
		AdsorbEvents.adsorbOnSuccessRewardGranted -= adsorbOnSuccessRewardGranted;
		
		AdsorbEvents.adsorbOnHelperRewardedAdReady -= adsorbOnHelperRewardedAdReady;
		AdsorbEvents.adsorbOnHelperRewardedAdUnavailable -= adsorbOnHelperRewardedAdUnavailable;
		AdsorbEvents.adsorbOnHelperRewardedAdDismissed -= adsorbOnHelperRewardedAdDismissed;
		AdsorbEvents.adsorbOnHelperRewardedAdFailed -= adsorbOnHelperRewardedAdFailed;
		AdsorbEvents.adsorbOnHelperRewardGranted -= adsorbOnHelperRewardGranted;
		
		AdsorbEvents.adsorbOnNeutralRewardedAdReady -= adsorbOnNeutralRewardedAdReady;
		AdsorbEvents.adsorbOnNeutralRewardedAdUnavailable -= adsorbOnNeutralRewardedAdUnavailable;
		AdsorbEvents.adsorbOnNeutralRewardedAdDismissed -= adsorbOnNeutralRewardedAdDismissed;
		AdsorbEvents.adsorbOnNeutralRewardedAdFailed -= adsorbOnNeutralRewardedAdFailed;
		AdsorbEvents.adsorbOnNeutralRewardGranted -= adsorbOnNeutralRewardGranted;
		
		AdsorbEvents.adsorbOnVirtualCurrencyGranted -= adsorbOnVirtualCurrencyGranted;
		AdsorbEvents.adsorbOnShowMoreGamesDismissed -= adsorbOnShowMoreGamesDismissed;
	}
	
	// Interstitial ad callbacks
	
	public void adsorbOnInterstitialAdsAvailable()
	{
	}
	
	/// <summary>
	/// These interstitial handlers are empty and exist only so the subscriptions in OnEnable have
	/// targets.
	/// </summary>
	public void adsorbOnInterstitialAdDismissed()
	{
	}
	
	public void adsorbOnInterstitialAdFailed()
	{
	}
	
	// Rewarded callbacks for success ads
	
	public void adsorbOnSuccessRewardedAdReady(string filterName)
	{	
		// The flags are static, so other scripts can read them without a reference to this
		// component.
		SuccessRewardAvailable = true;
		Debug.Log("Success rewarded ad ready");
	}
	
	public void adsorbOnSuccessRewardedAdUnavailable(string filterName)
	{
		SuccessRewardAvailable = false;
		Debug.Log("Success rewarded ad unavailable");
	}
	
	public void adsorbOnSuccessRewardedAdDismissed(string filterName)
	{
		// Dismissed and Failed clear the flag, so readers treat the ad as unavailable until the
		// SDK raises Ready again.
		SuccessRewardAvailable = false;
	}
	
	public void adsorbOnSuccessRewardedAdFailed(string filterName)
	{
		SuccessRewardAvailable = false;
	}
	
	public void adsorbOnSuccessRewardGranted(string filterName)
	{
		SuccessRewardAvailable = false;
		// A bonus of zero or less skips both the coin credit and the label refresh.
		if(GameSettings.successVideoBonusCoins > 0)
		{
			// A missing "coins" key reads as 0. For example, 500 stored coins plus a bonus of 200
			// stores 700.
			var playerMoney = PlayerPrefs.GetInt("coins") + GameSettings.successVideoBonusCoins;
			PlayerPrefs.SetInt("coins", playerMoney);
			
			// The labels are refreshed after SetInt, so a label that reads the stored value shows
			// the new total.
			CoinLabel[] moneyLabels = FindObjectsOfType<CoinLabel>(); 
			foreach (CoinLabel moneyLabel in moneyLabels)
			{
				moneyLabel.Refresh(false);
			}
		}
	}
	
	// Rewarded callbacks for helper ads
	
	public void adsorbOnHelperRewardedAdReady(string filterName)
	{	
		HelperRewardAvailable = true;
		Debug.Log("Helper rewarded ad ready");
	}
	
	public void adsorbOnHelperRewardedAdUnavailable(string filterName)
	{
		HelperRewardAvailable = false;
		Debug.Log("Helper rewarded ad unavailable");
	}
	
	public void adsorbOnHelperRewardedAdDismissed(string filterName)
	{
		HelperRewardAvailable = false;
	}
	
	public void adsorbOnHelperRewardedAdFailed(string filterName)
	{
		HelperRewardAvailable = false;
	}
	
	public void adsorbOnHelperRewardGranted(string filterName)
	{
		// Unlike the success reward, this credit does not depend on GameSettings. For example, 250
		// stored coins become 1,000,250.
		HelperRewardAvailable = false;
		var playerMoney = PlayerPrefs.GetInt("coins") + 1000000;
		PlayerPrefs.SetInt("coins", playerMoney);
		
		CoinLabel[] moneyLabels = FindObjectsOfType<CoinLabel>(); 
		foreach (CoinLabel moneyLabel in moneyLabels)
		{
			moneyLabel.Refresh(false);
		}
	}
	
	// Rewarded callbacks for neutral ads
	
	public void adsorbOnNeutralRewardedAdReady(string filterName)
	{	
		// Neutral events only switch their flag. A neutral reward grants no coins.
		NeutralRewardAvailable = true;
		Debug.Log("Neutral rewarded ad ready");
	}
	
	public void adsorbOnNeutralRewardedAdUnavailable(string filterName)
	{
		NeutralRewardAvailable = false;
		Debug.Log("Neutral rewarded ad unavailable");
	}
	
	public void adsorbOnNeutralRewardedAdDismissed(string filterName)
	{
		NeutralRewardAvailable = false;
	}
	
	public void adsorbOnNeutralRewardedAdFailed(string filterName)
	{
		NeutralRewardAvailable = false;
	}
	
	public void adsorbOnNeutralRewardGranted(string filterName)
	{
		NeutralRewardAvailable = false;
	}
	
	/// <summary>
	/// The amount from the event is added with no sign check, so a negative amount lowers the
	/// stored total. For example, 100 stored coins plus 40 store 140.
	/// </summary>
	public void adsorbOnVirtualCurrencyGranted(int amount)
	{
		var playerMoney = PlayerPrefs.GetInt("coins") + amount;
		PlayerPrefs.SetInt("coins", playerMoney);
		
		CoinLabel[] moneyLabels = FindObjectsOfType<CoinLabel>(); 
		foreach (CoinLabel moneyLabel in moneyLabels)
		{
			moneyLabel.Refresh(false);
		}
	}
	
	// Show more games callbacks
	
	public void adsorbOnShowMoreGamesDismissed()
	{
	}
}
