/*
 * Slides a coins banner into view, eases its TextMesh texts toward GameSettings.currentLevelCoins,
 * holds three seconds, then slides it out, all in one coroutine that Refresh restarts whenever the
 * target changes.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class InGameCoinUI : MonoBehaviour
{
	private int numCoins;
	private bool shown;
	
	private Vector3 VisiblePosition, InvisiblePosition;

	private void Start () {
		VisiblePosition = transform.localPosition;
		// The hidden spot is one unit above the visible one in the parent's space, and the banner
		// starts there.
		InvisiblePosition = VisiblePosition + Vector3.up;
		transform.localPosition = InvisiblePosition;
		shown = false;
		
		// render default text mesh
		foreach (TextMesh mesh in GetComponentsInChildren<TextMesh>())
			mesh.text = "+" + numCoins.ToString("N0", CultureInfo.InvariantCulture) + " coins";
	}

	public void Refresh () {
		int finalValue = GameSettings.currentLevelCoins;
		// A target of -1, or one equal to the amount already shown, leaves the banner as it is.
		if (finalValue == -1) return;
		if (finalValue == numCoins) return;
		// Stopping first keeps two tweens from writing the texts at once; the new tween then
		// continues from the amount last shown.
		StopAllCoroutines();	
		StartCoroutine(TweenCoins(finalValue));
	}

	private IEnumerator TweenCoins (int finalValue) {
		// Copied so the easing keeps a fixed start while the field follows the shown value each
		// frame.
		int numCoins = this.numCoins;

		if (shown == false) {
			float t = 0;
			while (t < 1) {
				float t0 = t - 1;
				float curValue = t0 * t0 * t0 + 1;
				transform.localPosition = Vector3.Lerp(InvisiblePosition, VisiblePosition, curValue);
				yield return new WaitForEndOfFrame();
				t += Time.deltaTime;
			}
			shown = true;
		}

		TextMesh[] meshes = GetComponentsInChildren<TextMesh>();

		float c = finalValue - numCoins;
		float t2 = 0;
		while (t2 < 1) {
			float t0 = t2 - 1;
			float curValue = c * (t0 * t0 * t0 + 1) + numCoins;
			foreach (TextMesh mesh in meshes)
				mesh.text = "+" + curValue.ToString("N0", CultureInfo.InvariantCulture) + " coins";
			this.numCoins = (int)curValue;
			yield return new WaitForEndOfFrame();
			t2 += Time.deltaTime;
		}

		this.numCoins = finalValue;
		foreach (TextMesh mesh in meshes)
			mesh.text = "+" + this.numCoins.ToString("N0", CultureInfo.InvariantCulture) + " coins";

		yield return new WaitForSeconds(3f);
		shown = false;

		float t3 = 0;
		while (t3 < 1) {
			float t0 = t3 - 1;
			float curValue = t0 * t0 * t0 + 1;
			transform.localPosition = Vector3.Lerp(VisiblePosition, InvisiblePosition, curValue);
			yield return new WaitForEndOfFrame();
			t3 += Time.deltaTime;
		}
	}
}
