/*
 * Each LateUpdate moves and turns the camera part of the way toward target, or toward targetAlt
 * while the right mouse button is held. With transitionSpeed 0.1, it closes 10% of the remaining
 * gap per frame.
 */
using UnityEngine;

public class CameraTween : MonoBehaviour {

	public Transform target;
	public Transform targetAlt;
	
	public float transitionSpeed = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate() {
		if(Input.GetMouseButton(1))
		{
			transform.position = Vector3.Lerp(transform.position, targetAlt.transform.position, transitionSpeed);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetAlt.transform.rotation, transitionSpeed);
		}
		else
		{
			transform.position = Vector3.Lerp(transform.position, target.transform.position, transitionSpeed);
			transform.rotation = Quaternion.Slerp(transform.rotation, target.transform.rotation, transitionSpeed);
		}
	}
}
