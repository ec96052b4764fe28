// Stand-in for the Unity engine's services and built-in components that the game's scripts use.
// Nothing is rendered or simulated: a camera only casts rays, a particle system only plays or stops.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static bool HasKey (string key) { return ints.ContainsKey(key); }
		public static void DeleteAll () { ints.Clear(); }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>The host side sets the touches and the held mouse buttons.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static HashSet<int> heldButtons = new HashSet<int>();
		public static bool GetMouseButton (int button) { return heldButtons.Contains(button); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main {
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); }
		}

		/// <summary>The ray from the camera through a pixel, from the vertical field of view and the screen's aspect.</summary>
		public Ray ScreenPointToRay (Vector3 position) {
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * (local / local.magnitude));
		}
	}

	/// <summary>An axis-aligned box of size, centred on its transform's position.</summary>
	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		/// <summary>The nearest box hit within maxDistance whose object's layer is in layerMask.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => (layerMask & 1 << b.gameObject.layer) != 0)) {
				Vector3 c = box.transform.position;
				float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
				float[] hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
				float enter = 0, exit = maxDistance;
				for (int i = 0; i < 3; i++) {
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hitInfo.point = ray.origin + ray.direction * enter;
				}
			}
			return nearest < float.PositiveInfinity;
		}
	}

	/// <summary>Plays from the start; no particles are simulated.</summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; } = true;
		public bool enableEmission = true;

		ParticleSystem[] Systems (bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }; }
		public void Play (bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.isPlaying = true; }
		public void Stop (bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.isPlaying = false; }
		public bool IsAlive (bool withChildren) { return Systems(withChildren).Any(p => p.isPlaying); }
	}

	public class AnimationClip
	{
		public string name;
		public float length;
	}

	/// <summary>Plays its clip for the clip's length.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		float end = float.NegativeInfinity;
		public void Play () { end = Time.time + clip.length; }
		public bool isPlaying { get { return Time.time < end; } }
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
