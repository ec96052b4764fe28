/*
 * Picks a random starting orientation on the axes that rotation selects, then moves the object
 * each frame along its own local axis at speed units per second.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;

	public bool gravity = false;
	private Vector3 dir;
	
	void Start () {
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// Scale multiplies component by component, so the default forward keeps only a random z
		// angle.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	void Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
