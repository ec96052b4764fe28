// Stand-in for the Unity engine's objects and script life cycle: GameObjects, components, behaviours and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.destroying.Add(obj); }

		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object b && this == b; }
		public override int GetHashCode () { return base.GetHashCode(); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public class GameObject : Object
	{
		public Transform transform;
		public int layer;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// The name is copied once, so renaming the GameObject later leaves its components'
			// names behind, unlike Unity, where a component's name is its GameObject's name.
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy) m.Wake();
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive (bool value) {
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Activate(value);
		}

		internal void Activate (bool on) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) {
				if (on) m.Wake();
				else if (m.enabled) { m.Send("OnDisable"); m.StopAllCoroutines(); }
			}
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.activeSelf) child.gameObject.Activate(on);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>This object's components and those of its active descendants.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T>(gameObject.components.OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (value == on) return;
				on = value;
				if (gameObject.activeInHierarchy && this is MonoBehaviour m && m.awake) m.Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal void Send (string message) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void Wake () {
			if (!awake) { awake = true; Send("Awake"); }
			if (enabled) Send("OnEnable");
		}

		/// <summary>Runs to the first yield at once.</summary>
		public void StartCoroutine (IEnumerator routine) {
			// No check stops a coroutine on an inactive object, unlike Unity, which refuses to
			// start one there, and no Coroutine is returned as Unity returns one.
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			r.Step();
		}

		public void StartCoroutine (string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void StopAllCoroutines () { Engine.routines.RemoveAll(r => ReferenceEquals(r.owner, this)); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame {}
}
