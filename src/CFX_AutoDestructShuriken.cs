/*
 * From each enable, checks the particle system and its children every half second; once nothing is
 * alive, it deactivates or destroys the whole object, as OnlyDeactivate selects.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable () {
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive () {
		ParticleSystem ps = this.GetComponent<ParticleSystem>();
		
		while (ps != null) {
			yield return new WaitForSeconds(0.5f);
			if (!ps.IsAlive(true)) {
				if (OnlyDeactivate) {
					this.gameObject.SetActive(false);
				} else {
					GameObject.Destroy(this.gameObject);
				}
				break;
			}
		}
	}
}
