// Stand-in for the Unity engine's math types: what the game's scripts call, on System.Numerics.
using N = System.Numerics;

namespace UnityEngine
{
	public enum Space { World, Self }

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z) {}
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return n.Length(); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.n * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.n / d); }

		public void Scale (Vector3 s) { x *= s.x; y *= s.y; z *= s.z; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return new Vector3(N.Vector3.Lerp(a.n, b.n, Mathf.Clamp(t, 0, 1))); }
		public override string ToString () { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		internal Quaternion (N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		/// <summary>Turns about z, then x, then y, in degrees.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}
		public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), angle * Mathf.Deg2Rad));
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1))); }
		internal Quaternion inverse { get { return new Quaternion(N.Quaternion.Inverse(q)); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator * (Quaternion a, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, a.q)); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)System.Math.PI / 180;
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// The result never reaches max, as NextDouble stays below 1, unlike Unity, whose float
		/// Range can return max itself.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
