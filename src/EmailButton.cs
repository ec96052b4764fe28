/*
 * Forwards a click to AdsorbAds.ShowNewsletter and does nothing else.
 */
using UnityEngine;

public class EmailButton : MonoBehaviour
{
	public void OpenEmail () {
		AdsorbAds.ShowNewsletter();
	}
}
