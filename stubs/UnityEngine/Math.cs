// Stand-in for the Unity engine, not Unity's own code: the value types and maths helpers.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static readonly Vector3 zero = new (0, 0, 0);
		public static readonly Vector3 forward = new (0, 0, 1);
		public static readonly Vector3 right = new (1, 0, 0);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public float this [int i] => i == 0 ? x : i == 1 ? y : z;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new (a.x / d, a.y / d, a.z / d);
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance (current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) / d * maxDistanceDelta;
		}

		public override bool Equals (object other) => other is Vector3 && this == (Vector3)other;
		public override int GetHashCode () => x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		public override string ToString () => string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	// A System.Numerics quaternion: its roll, pitch and yaw turn about Z, then X, then Y, as Unity's Euler.
	public struct Quaternion
	{
		System.Numerics.Quaternion value;
		internal const float Radians = (float)(Math.PI / 180);

		Quaternion (System.Numerics.Quaternion value) => this.value = value;

		public static readonly Quaternion identity = new (System.Numerics.Quaternion.Identity);
		public static Quaternion Euler (float x, float y, float z) => new (System.Numerics.Quaternion.CreateFromYawPitchRoll (y * Radians, x * Radians, z * Radians));
		public static Quaternion Inverse (Quaternion q) => new (System.Numerics.Quaternion.Inverse (q.value));
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new (System.Numerics.Quaternion.Lerp (a.value, b.value, Math.Clamp (t, 0, 1)));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new (a.value * b.value);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform (new (v.x, v.y, v.z), q.value);
			return new Vector3 (r.X, r.Y, r.Z);
		}

		// Angles from 0 to 360, read back in the Z, X, Y order of Euler.
		public Vector3 eulerAngles {
			get {
				float x = value.X, y = value.Y, z = value.Z, w = value.W;
				double m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				double ex = Math.Atan2 (-m12, Math.Sqrt (m02 * m02 + m22 * m22)), ey, ez = 0;
				if (Math.Abs (m12) < 0.9999) {
					ey = Math.Atan2 (m02, m22);
					ez = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				} else {
					ey = Math.Atan2 (-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				}
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians) => (float)((radians / Radians + 360) % 360);
	}

	public struct Color
	{
		/// <summary>
		/// No alpha channel here, unlike Unity's Color, which has r, g, b and a.
		/// </summary>
		public float r, g, b;

		public Color (float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);

		public static readonly Color white = new (1, 1, 1);
		public static readonly Color red = new (1, 0, 0);
		public static readonly Color green = new (0, 1, 0);
		public static readonly Color blue = new (0, 0, 1);
		public static readonly Color yellow = new (1, 0.92f, 0.016f);
	}

	// Nothing is drawn at a place.
	public struct Rect
	{
		/// <summary>
		/// The four values are dropped here; Unity's Rect keeps x, y, width and height.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Atan2 (float y, float x) => (float)Math.Atan2 (y, x);
		public static float Abs (float f) => Math.Abs (f);
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		/// <summary>
		/// This float Range never returns max, as NextDouble stays below 1; Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range (float min, float max) => min + (float)generator.NextDouble () * (max - min);

		public static int Range (int min, int max) => generator.Next (min, max);
	}
}
