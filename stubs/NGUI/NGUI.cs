// Stand-in for the NGUI UI library: the label, position tween and event delegate that the game's scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

/// <summary>Moves localPosition between from and to over duration seconds of frames.</summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	float factor;
	int direction;

	/// <summary>Heads to to, or back to from when at to or on its way there.</summary>
	public void Toggle () {
		direction = direction > 0 || factor >= 1 ? -1 : 1;
	}

	void Update () {
		if (direction == 0) return;
		factor = Mathf.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		transform.localPosition = Vector3.Lerp(from, to, factor);
		if (factor == 0 || factor == 1) direction = 0;
	}
}

public class EventDelegate
{
	public delegate void Callback ();
	Callback callback;
	public EventDelegate (Callback call) { callback = call; }
	public void Execute () { callback(); }
}
