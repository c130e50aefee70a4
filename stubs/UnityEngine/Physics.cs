// Stand-in for the Unity engine (UnityEngine): colliders, Rigidbody (state only), Collision, RaycastHit,
// LayerMask, Bounds and Physics queries (rays and spheres against the colliders' axis-aligned bounds).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
		public Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 a = min, b = max;
			return new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		protected Vector3 Scale => Abs(transform.lossyScale);
		/// <summary>A unit cube around the object, scaled (subclasses give their own shape).</summary>
		public virtual Bounds bounds => new Bounds(transform.position, Scale);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// The box's size is scaled but not rotated, so a box turned 45° keeps its unrotated
		/// extents. Unity's bounds are the axis-aligned box around the rotated collider.
		/// </summary>
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, Scale));
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		/// <summary>
		/// Velocity changes at once by force / mass × fixedDeltaTime (force 10 on mass 2 with a
		/// fixedDeltaTime of 0.02 adds 0.1), whereas Unity applies a force at the next physics
		/// step.
		/// </summary>
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime; }
		public void AddExplosionForce(float force, Vector3 position, float radius)
		{
			Vector3 d = transform.position - position;
			float dist = d.magnitude;
			if (radius > 0f && dist > radius) return;
			// The push scales linearly with distance from the blast position: force 10, radius 5,
			// distance 2 gives 10 × (1 − 2/5) = 6 along the line away from it.
			AddForce((dist > 0f ? d / dist : Vector3.up) * force * (radius > 0f ? 1f - dist / radius : 1f));
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
	}

	public class Collision
	{
		public Collider collider { get; }
		public GameObject gameObject => collider?.gameObject;
		public ContactPoint[] contacts { get; set; }
		/// <summary>A collision with other: one contact at its position, normal pointing up, unless given.</summary>
		public Collision(Collider other) : this(other, other.transform.position, Vector3.up) { }
		public Collision(Collider other, Vector3 point, Vector3 normal)
		{
			collider = other;
			contacts = new[] { new ContactPoint { point = point, normal = normal } };
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
	}

	public struct LayerMask
	{
		public static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? Names[layer] : "";
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		/// <summary>Collisions here are only the ones the start program or a test sends, so none is kept from happening.</summary>
		public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }

		static IEnumerable<Collider> Live(int mask)
		{
			foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
				if (c.enabled && (mask & (1 << c.gameObject.layer)) != 0) yield return c;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		/// <summary>Nearest collider box the ray enters within maxDistance; boxes holding the origin are not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Live(layerMask))
			{
				Bounds b = c.bounds;
				if (b.Contains(origin)) continue;
				float tmin = 0f, tmax = float.MaxValue; int axis = -1;
				for (int i = 0; i < 3; i++)
				{
					float o = origin[i], v = d[i], lo = b.min[i], hi = b.max[i];
					if (Math.Abs(v) < 1e-9f) { if (o < lo || o > hi) { tmin = float.MaxValue; break; } continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > tmin) { tmin = t1; axis = i; }
					tmax = Math.Min(tmax, t2);
				}
				// axis stays −1 when no slab entry beats 0, so such a box is not hit.
				if (tmin > tmax || tmin > best || axis < 0) continue;
				Vector3 n = Vector3.zero;
				n[axis] = d[axis] > 0 ? -1f : 1f;
				best = tmin; found = true;
				hitInfo = new RaycastHit { point = origin + d * tmin, normal = n, distance = tmin, collider = c };
			}
			return found;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
			Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);

		public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, ~0);
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			var hits = new List<Collider>();
			foreach (Collider c in Live(layerMask))
				if ((c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) hits.Add(c);
			return hits.ToArray();
		}
	}
}
