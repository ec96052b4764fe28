/*
 * Removes the object's Animation component once it stops playing, logging the clip name until
 * then.
 */
using UnityEngine;

public class DisableAnimationOnComplete : MonoBehaviour {
	void Update() {
		if(animation == null)
			return;
		
		Debug.Log(animation.clip.name);
		if(animation.isPlaying == false) {
			Debug.Log("Destroying animation");
			Destroy(animation);
		}
	}
}
