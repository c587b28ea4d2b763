// Stand-in for the Unity engine's maths and colours: vectors, rotations in Unity's order, colours
// parsed from "#RRGGBB(AA)" and rectangles.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		internal static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		internal static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		internal static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		internal float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		internal float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		internal Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		internal static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }

		// In degrees, from 0 to 180.
		public static float Angle (Vector3 from, Vector3 to) {
			float m = from.magnitude * to.magnitude;
			if (m < 1e-10f) return 0;
			return (float)(Math.Acos (Math.Clamp (Dot (from, to) / m, -1.0, 1.0)) * 180 / Math.PI);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>
	/// No fields or constructor, unlike Unity's Vector2 with x and y.
	/// </summary>
	public struct Vector2 {}

	public struct Quaternion {
		internal float x, y, z, w;

		internal Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		internal static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion AngleAxis (float degrees, Vector3 axis) {
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		// Unity's order: around z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}
		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }

		internal static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}

		// Each angle from 0 to 360, read back from where the rotation turns forward, right and up.
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				return new Vector3 (Degrees (Math.Asin (Math.Clamp (-f.y, -1f, 1f))), Degrees (Math.Atan2 (f.x, f.z)), Degrees (Math.Atan2 (r.y, u.y)));
			}
		}

		static float Degrees (double radians) {
			float d = (float)(radians * 180 / Math.PI) % 360;
			d = d < 0 ? d + 360 : d;
			return d > 359.9995f ? 0 : d;
		}
	}

	public static class Mathf {
		internal static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
		internal static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// Red is the only named colour here; Unity also offers others, such as white and black.
		/// </summary>
		public static Color red { get { return new Color (1, 0, 0, 1); } }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class ColorUtility {
		// "#RRGGBB" gives full opacity; "#RRGGBBAA" carries its own.
		public static bool TryParseHtmlString (string htmlString, out Color color) {
			color = new Color ();
			string hex = htmlString.TrimStart ('#');
			// Only the "#RRGGBB" and "#RRGGBBAA" forms parse, unlike Unity, which also takes
			// "#RGB", "#RGBA" and colour names such as "red".
			if (!htmlString.StartsWith ("#") || (hex.Length != 6 && hex.Length != 8) || !uint.TryParse (hex, NumberStyles.HexNumber, null, out uint v)) return false;
			if (hex.Length == 6) v = v << 8 | 0xFF;
			color = new Color ((v >> 24) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
			return true;
		}
	}

	// nothing reads a rectangle back
	public struct Rect {
		public Rect (float x, float y, float width, float height) {}
	}
}
