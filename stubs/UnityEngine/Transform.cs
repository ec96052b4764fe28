// Stand-in for the Unity engine's Transform: position and rotation in a hierarchy (no scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }

		public void SetParent (Transform value) {
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
			position = p;
			rotation = r;
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.inverse * value; }
		}

		/// <summary>
		/// Set-only here, unlike Unity, where localEulerAngles and eulerAngles can also be read.
		/// </summary>
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }

		/// <summary>Turns in local space.</summary>
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
