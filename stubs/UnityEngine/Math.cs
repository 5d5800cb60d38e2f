// Stand-in for UnityEngine's value types (vectors, rotations, colours, rays) and Mathf/Random.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Plain C# versions of Unity's vector, rotation, colour and ray structs and of Mathf and
	/// Random, computed in managed code only.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Unity applies Euler angles in the order z, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, 1) * AngleAxis (x, 0) * AngleAxis (z, 2);
		}
		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }

		static Quaternion AngleAxis (float degrees, int axis)
		{
			double h = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin (h), c = (float)Math.Cos (h);
			return new Quaternion (axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, c);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public Vector3 eulerAngles {
			get {
				// Inverse of Euler: rotation matrix terms of the z-x-y order.
				float sinX = 2 * (w * x - y * z);
				float ex = Math.Abs (sinX) >= 1 ? (float)(Math.Sign (sinX) * 90) : (float)(Math.Asin (sinX) * 180 / Math.PI);
				float ey = (float)(Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * 180 / Math.PI);
				float ez = (float)(Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * 180 / Math.PI);
				return new Vector3 (Wrap (ex), Wrap (ey), Wrap (ez));
			}
		}
		static float Wrap (float a) { return a < 0 ? a + 360 : a; }

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { b = new Quaternion (-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			// Unlike Unity's Slerp, which clamps t to the range 0 to 1, this stub uses t as given,
			// so values outside that range extrapolate.
			float k0 = 1 - t, k1 = t;
			if (dot < 0.9995f) {
				double th = Math.Acos (dot), s = Math.Sin (th);
				k0 = (float)(Math.Sin ((1 - t) * th) / s);
				k1 = (float)(Math.Sin (t * th) / s);
			}
			Quaternion r = new Quaternion (a.x * k0 + b.x * k1, a.y * k0 + b.y * k1, a.z * k0 + b.z * k1, a.w * k0 + b.w * k1);
			float m = (float)Math.Sqrt (r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion (r.x / m, r.y / m, r.z / m, r.w / m);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1) { }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		/// <summary>
		/// Only the collider is consulted here, while Unity's RaycastHit.transform gives the
		/// rigidbody's transform first when the hit collider has an attached rigidbody.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }
		public static float Clamp01 (float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random ();
		/// <summary>Seeds the generator, so a run can be repeated.</summary>
		public static void InitState (int seed) { rng = new System.Random (seed); }
		// The maximum is excluded for ints, except when it equals the minimum.
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
		// The maximum is included for floats.
		public static float Range (float min, float max) { return min + (float)rng.NextDouble () * (max - min); }
	}
}
