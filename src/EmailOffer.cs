/*
 * CheckOffer toggles the attached TweenPosition while no EmailSent key is stored, and otherwise
 * runs onOfferNotAvailable; SendEmail adds 100000 coins and stores that key, so the offer shows
 * only until it is taken.
 */
using UnityEngine;

public class EmailOffer : MonoBehaviour
{
	public EventDelegate onOfferNotAvailable;
	
	public void CheckOffer () {
		if (PlayerPrefs.HasKey("EmailSent")) {
			Debug.Log("Email offer not available");
			if (onOfferNotAvailable != null)
				onOfferNotAvailable.Execute();
		} else {
			GetComponent<TweenPosition>().Toggle();
		}
	}
	
	public void SendEmail () {
		AdsorbAds.ShowNewsletter();
		int coins = PlayerPrefs.GetInt("coins");
		coins += 100000;
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.SetInt("EmailSent", 1);
	}
}
