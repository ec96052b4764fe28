/*
 * Stores the last awakened instance in CurrentInstance and forwards refreshes to every CoinLabel
 * on active objects: instant at Start, animated from UpdateCoins.
 */
using UnityEngine;

public class MenuSceneLogic : MonoBehaviour
{
	public static MenuSceneLogic CurrentInstance;
	
	void Awake () {
		CurrentInstance = this;
	}
	
	// Shows the saved total at once.
	void Start () {
		foreach (CoinLabel label in FindObjectsOfType<CoinLabel>())
			label.Refresh(true);
	}
	
	public void UpdateCoins () {
		foreach (CoinLabel label in FindObjectsOfType<CoinLabel>())
			label.Refresh(false);
	}
}
