// Stand-in for Unity's physics: axis-aligned box colliders placed and scaled with their
// transform, ray casts against them, and trigger enter/stay/exit between overlapping boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		static int nextId;
		internal readonly int id = ++nextId;
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The box in world space, as its two corners.</summary>
		internal virtual void Bounds (out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}

		internal static void Box (Transform t, Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			Vector3 c = t.TransformPoint (center);
			Vector3 s = t.lossyScale;
			Vector3 half = new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), Math.Abs (size.z * s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Unity's box collider turns with its transform; this stub's box only moves and scales,
		/// staying aligned to the world axes.
		/// </summary>
		internal override void Bounds (out Vector3 min, out Vector3 max) { Box (transform, center, size, out min, out max); }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float height = 2, radius = 0.5f;
		public Vector3 velocity { get; private set; }

		internal override void Bounds (out Vector3 min, out Vector3 max)
		{
			// Unity's CharacterController is a capsule; here it is the box around that capsule.
			Box (transform, center, new Vector3 (radius * 2, height, radius * 2), out min, out max);
		}

		/// <summary>Moves by the speed times the frame's time; gravity is not simulated.</summary>
		public bool SimpleMove (Vector3 speed)
		{
			velocity = new Vector3 (speed.x, 0, speed.z);
			transform.position = transform.position + velocity * Time.deltaTime;
			// Unity returns whether the controller is grounded; this stub always returns true.
			return true;
		}
	}

	public static class Physics
	{
		static bool Active (Collider c)
		{
			return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.inScene;
		}

		static bool Hit (Ray ray, Collider c, out float distance)
		{
			Vector3 min, max;
			c.Bounds (out min, out max);
			float near = 0, far = float.MaxValue;
			float [] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float [] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float [] lo = { min.x, min.y, min.z };
			float [] hi = { max.x, max.y, max.z };
			distance = 0;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d [i]) < 1e-7f) {
					if (o [i] < lo [i] || o [i] > hi [i])
						return false;
					continue;
				}
				float t1 = (lo [i] - o [i]) / d [i], t2 = (hi [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
				if (near > far)
					return false;
			}
			distance = near;
			return true;
		}

		public static RaycastHit [] RaycastAll (Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit> ();
			foreach (Collider c in Engine.All<Collider> ()) {
				float distance;
				if (Active (c) && Hit (ray, c, out distance))
					hits.Add (new RaycastHit { collider = c, distance = distance, point = ray.origin + ray.direction * distance });
			}
			hits.Sort ((a, b) => a.distance.CompareTo (b.distance));
			return hits.ToArray ();
		}

		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray, out hit, float.MaxValue); }

		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			RaycastHit [] hits = RaycastAll (ray);
			hit = hits.Length > 0 ? hits [0] : new RaycastHit ();
			// Unlike Unity, hit holds the nearest box even when false is returned because it lies
			// past maxDistance.
			return hits.Length > 0 && hits [0].distance <= maxDistance;
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds (out amin, out amax);
			b.Bounds (out bmin, out bmax);
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		/// <summary>Sends OnTriggerEnter/Stay/Exit for pairs where one box is a trigger.</summary>
		internal static void Triggers ()
		{
			List<Collider> all = new List<Collider> (Engine.All<Collider> ());
			HashSet<long> seen = new HashSet<long> ();
			foreach (Collider a in all) {
				if (!a.isTrigger || !Active (a))
					continue;
				foreach (Collider b in all) {
					if (b == a || b.gameObject == a.gameObject || !Active (b) || !Active (a))
						continue;
					long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
					if (!seen.Add (key))
						continue;
					Engine.Touch (a, b, Overlap (a, b));
				}
			}
			foreach (Collider [] pair in Engine.TouchingPairs ()) {
				long key = pair [0].id < pair [1].id ? ((long)pair [0].id << 32) | (uint)pair [1].id : ((long)pair [1].id << 32) | (uint)pair [0].id;
				if (!seen.Contains (key))
					Engine.Touch (pair [0], pair [1], false);
			}
		}
	}
}
