/*
 * Adds reward to the stored coins when the stored day-of-year differs from today's, records today,
 * then has the current menu scene update its coins.
 */
using UnityEngine;
using System;

public class DailyRewardGranter : MonoBehaviour
{
	public int reward = 5000;
	
	public void TryGrant () {
		int last = PlayerPrefs.GetInt("lastDailyReward");
		if (last != DateTime.Now.DayOfYear) {
			PlayerPrefs.SetInt("lastDailyReward", DateTime.Now.DayOfYear);
			int coins = PlayerPrefs.GetInt("coins");
			coins += reward;
			PlayerPrefs.SetInt("coins", coins);
			MenuSceneLogic.CurrentInstance.UpdateCoins();
		}
	}
}
