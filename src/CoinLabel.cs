/*
 * Shows the stored coins count on the attached UILabel, either set at once or eased from the last
 * shown value over about one second.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class CoinLabel : MonoBehaviour
{
	private int numCoins;
	
	public void Refresh (bool immediate) {
		int coins = PlayerPrefs.GetInt("coins");
		if (coins == numCoins) return;
		if (immediate) {
			GetComponent<UILabel>().text = coins.ToString("N0", CultureInfo.InvariantCulture);
			numCoins = coins;
		}
		else StartCoroutine(TweenCoins(coins));
	}
	
	private IEnumerator TweenCoins (int finalValue) {
		Debug.Log(finalValue + " from " + numCoins);
		float c = finalValue - numCoins;
		float t = 0;
		while (t < 1) {
			float t0 = t - 1;
			// Cubic ease-out: going from 0 to 1000, t = 0.5 gives t0 = -0.5, and 1000 × (1 -
			// 0.125) = 875.
			float curValue = c * (t0 * t0 * t0 + 1) + numCoins;
			GetComponent<UILabel>().text = curValue.ToString("N0", CultureInfo.InvariantCulture);
			yield return new WaitForEndOfFrame();
			t += Time.deltaTime;
		}
		
		numCoins = finalValue;
		GetComponent<UILabel>().text = numCoins.ToString("N0", CultureInfo.InvariantCulture);
	}
}
