/*
 * Calls ShowHelperAd when AdLogic reports a helper reward, otherwise reports the offer_wall
 * achievement.
 */
using UnityEngine;

public class GetCoinsButton : MonoBehaviour
{
	public void ShowMoreCoins () {
		if (AdLogic.HelperRewardAvailable) {
			AdsorbAds.ShowHelperAd("menucoins", null);
		} else {
			AdsorbAds.ReportAchievement("offer_wall");
		}
	}
}
