/*
 * Pinch-to-zoom for the camera. When exactly two fingers touch the screen, each touch point is
 * raycast against layer 8 (up to 100 units), and the distance between the two hit points is
 * measured. The field of view is then scaled inversely to how much that distance has changed,
 * clamped between 15 and MaxFOV.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {	
	
	bool moving = false;
	bool hasZoomed = false;
	float originalLength;
	
	public float MaxFOV = 90f;
	
	void Start () {	
		
	}
	
	Vector3 MouseStartOffset;
	Vector3 CameraStartOffset;
	
	float CameraStartFOV;
	
	/// <summary>
	/// hasZoomed stays true from the first two-finger frame until all fingers lift, so lifting just
	/// one finger still reports that input is being handled.
	/// </summary>
	public bool isHandlingInput()
	{
		return hasZoomed;
	}
	
	void Update()
	{	
		if(Input.touches.Length == 0)
		{
			hasZoomed = false;
		}
		
		if(Input.touches.Length == 2)
		{
			hasZoomed = true;
			float p1x = Input.touches[0].position.x;
			float p1y = Input.touches[0].position.y;
			float p2x = Input.touches[1].position.x;
			float p2y = Input.touches[1].position.y;
			Ray ray_1 = Camera.main.ScreenPointToRay(new Vector2(p1x, p1y));
			RaycastHit hit_1;
			// If either ray misses, the frame returns early and leaves moving as it was.
			if(!Physics.Raycast(ray_1,out hit_1,100,1 << 8))
			{
				return;
			}
			Ray ray_2 = Camera.main.ScreenPointToRay(new Vector2(p2x, p2y));
			RaycastHit hit_2;
			if(!Physics.Raycast(ray_2, out hit_2, 100, 1 << 8))
			{
				return;
			}
			
			float length = (hit_1.point - hit_2.point).magnitude;
			Debug.DrawLine(hit_1.point, hit_1.point - Vector3.forward, Color.yellow);
			Debug.DrawLine(hit_2.point, hit_2.point - Vector3.forward, Color.yellow);
			Debug.DrawLine(hit_1.point, hit_2.point, Color.red);
			
			// The first frame of a gesture records the baseline distance and FOV.
			if(!moving)
			{
				originalLength = length;
				CameraStartFOV = camera.fieldOfView;
			}
			
			float scale = length / originalLength;
			if(scale != 1)
			{
				// Spreading the fingers makes the scale greater than 1, which narrows the view.
				// For example, a start FOV of 60 and a doubled distance give 30.
				camera.fieldOfView = Mathf.Clamp(CameraStartFOV / scale, 15, MaxFOV);
				//now we need to get the original distance difference again
				ray_1 = Camera.main.ScreenPointToRay(new Vector2(p1x, p1y));
				if(!Physics.Raycast(ray_1,out hit_1,100,1 << 8))
				{
					return;
				}
				ray_2 = Camera.main.ScreenPointToRay(new Vector2(p2x, p2y));
				if(!Physics.Raycast(ray_2, out hit_2, 100, 1 << 8))
				{
					return;
				}
				// Measuring again at the new FOV makes each frame's scale relative to the last
				// zoom step rather than to where the gesture started.
				originalLength = (hit_1.point-hit_2.point).magnitude;
				CameraStartFOV = camera.fieldOfView;
			}
			moving = true;
		}
		else 
		{
			// Any touch count other than two ends the gesture, so the next two-finger frame sets a
			// new baseline.
			moving = false;
		}
	}
}
