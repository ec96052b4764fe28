// Stand-in for the Unity engine's player loop, and its Time: the host side plays frames with Engine.Frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		static int frameCount;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public float resumeAt;

			public void Step () {
				if (!body.MoveNext()) { routines.Remove(this); return; }
				wait = body.Current;
				frame = frameCount;
				if (wait is WaitForSeconds w) resumeAt = Time.time + w.seconds;
			}
		}

		/// <summary>Plays one frame: Start, Update, coroutines, LateUpdate, end-of-frame coroutines, destructions.</summary>
		public static void Frame (float deltaTime) {
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour m in Live()) {
				if (!m.started && Alive(m)) { m.started = true; m.Send("Start"); }
			}
			Broadcast("Update");
			Resume(r => r.wait == null ? r.frame < frameCount : r.wait is WaitForSeconds && Time.time >= r.resumeAt);
			Broadcast("LateUpdate");
			Resume(r => r.wait is WaitForEndOfFrame);
			List<Object> doomed = destroying.ToList();
			destroying.Clear();
			foreach (Object o in doomed) Remove(o);
		}

		/// <summary>Destroys every object and sets time and input back.</summary>
		public static void Reset () {
			foreach (GameObject g in objects.ToList()) Remove(g);
			destroying.Clear();
			routines.Clear();
			frameCount = 0;
			Time.time = Time.deltaTime = 0;
			Input.touches = new Touch[0];
			Input.heldButtons.Clear();
		}

		static List<MonoBehaviour> Live () { return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static void Broadcast (string message) {
			foreach (MonoBehaviour m in Live())
				if (Alive(m)) m.Send(message);
		}

		static bool Alive (MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

		static void Resume (System.Func<Routine, bool> ready) {
			foreach (Routine r in routines.Where(ready).ToList())
				if (routines.Contains(r)) r.Step();
		}

		/// <summary>
		/// Nothing here sends OnDestroy, unlike Unity, which calls it on each awakened script of a
		/// destroyed object or component.
		/// </summary>
		static void Remove (Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				g.SetActive(false);
				foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			} else if (o is Component c) {
				if (c is Behaviour b) b.enabled = false;
				(c as MonoBehaviour)?.StopAllCoroutines();
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}
	}
}
