using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	private float timeLeft;
	
	/// <summary>
	/// The timer restarts on every enable, so each use stops after effectDuration seconds,
	/// and a CFX3_Demo_Translate that the last use stopped moves again.
	/// </summary>
	void OnEnable () {
		timeLeft = effectDuration;
		CFX3_Demo_Translate tr = gameObject.GetComponent<CFX3_Demo_Translate>();
		if (tr != null)
			tr.enabled = true;
	}
	
	void Update () {
		if (timeLeft > 0) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				// Stops this system and its children. Any CFX3_Demo_Translate on the object stops
				// moving too.
				particleSystem.Stop(true);
				CFX3_Demo_Translate tr = gameObject.GetComponent<CFX3_Demo_Translate>();
				if (tr != null)
					tr.enabled = false;
			}
		}
	}
}
