using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {

	private ParticleSystem[] systems;
	
	//Use this script if the first 1-3 frames of Shuriken effects lags too much
	void OnEnable () {
		systems = this.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems) {
			// Emission stays off for one frame, then every system found here is restarted.
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}
		
	IEnumerator WaitFrame () {
		// Systems are gathered on enable; children added later are not restarted.
		yield return null;
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
