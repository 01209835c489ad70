// Stand-in for the Unity engine (host program, not rebuilt): 2D colliders and bodies. Each frame, before Update,
// bodies take the forces added since the last step and move by their velocity, and overlapping active colliders
// get the trigger and collision messages (no collision response).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, mass = 1f, drag, angularDrag = 0.05f, gravityScale = 1f;
		public bool isKinematic, fixedAngle;
		/// <summary>The velocity change of the forces added since the last physics step, which applies it.</summary>
		internal Vector2 addedVelocity;
		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (isKinematic) return;
			addedVelocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
		}
		/// <summary>
		/// The position is ignored here, so the force only adds velocity. Unity's
		/// AddForceAtPosition also applies the torque that an off-centre force gives.
		/// </summary>
		public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force); }
	}
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public struct ContactPoint2D
	{
		public Vector2 point, normal;
		public Collider2D collider, otherCollider;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint2D[] contacts;
		public Vector2 relativeVelocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 center;
		public Vector2 offset { get { return center; } set { center = value; } }
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		protected Vector3 Center { get { Vector3 s = transform.lossyScale; return transform.position + new Vector3(center.x * s.x, center.y * s.y, 0); } }
		public bool OverlapPoint(Vector2 p) { return bounds.Contains(new Vector3(p.x, p.y, bounds.center.z)); }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public override Bounds bounds
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(Center, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0)); }
		}
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		public override Bounds bounds { get { float d = 2 * WorldRadius; return new Bounds(Center, new Vector3(d, d, 0)); } }
	}
	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];
		public override Bounds bounds
		{
			get
			{
				if (points.Length == 0) return new Bounds(Center, Vector3.zero);
				Vector3 s = transform.lossyScale;
				float minX = points.Min(p => p.x) * s.x, maxX = points.Max(p => p.x) * s.x, minY = points.Min(p => p.y) * s.y, maxY = points.Max(p => p.y) * s.y;
				return new Bounds(Center + new Vector3((minX + maxX) / 2, (minY + maxY) / 2, 0), new Vector3(Math.Abs(maxX - minX), Math.Abs(maxY - minY), 0));
			}
		}
	}
	public class Collider : Component { public bool enabled = true, isTrigger; }
	public class BoxCollider : Collider { public Vector3 size = Vector3.one, center; }

	public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static void Reset() { touching.Clear(); }

		static IEnumerable<Collider2D> Active()
		{
			return Host.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled && !c.destroyed);
		}

		/// <summary>The first active collider that holds the point, or null.</summary>
		public static Collider2D OverlapPoint(Vector2 point) { return Active().FirstOrDefault(c => c.OverlapPoint(point)); }

		static bool Overlaps(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D && b is CircleCollider2D)
				return Vector2.Distance2(a.bounds.center, b.bounds.center) <= ((CircleCollider2D)a).WorldRadius + ((CircleCollider2D)b).WorldRadius;
			return a.bounds.Intersects(b.bounds);
		}

		/// <summary>Moves the bodies, then sends Enter/Stay/Exit messages for the pairs of colliders that touch.</summary>
		internal static void Simulate()
		{
			// This stub runs one step per frame with the frame's scaled deltaTime, where Unity
			// steps physics at fixed intervals of Time.fixedDeltaTime. AddForce still scales Force
			// mode by fixedDeltaTime.
			float dt = Time.deltaTime;
			foreach (Rigidbody2D body in Host.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody2D>().ToList())
			{
				if (body.isKinematic) continue;
				body.velocity += body.addedVelocity;
				body.addedVelocity = Vector2.zero;
				body.velocity += gravity * (body.gravityScale * dt);
				body.velocity = body.velocity * (1f / (1f + body.drag * dt));
				body.transform.position += (Vector3)(body.velocity * dt);
				// angularDrag is never applied, so a spin keeps its speed, unlike Unity, where
				// angular drag slows it down.
				if (!body.fixedAngle && body.angularVelocity != 0) body.transform.Rotate(0, 0, body.angularVelocity * dt);
			}
			var colliders = Active().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (a.attachedRigidbody == null && b.attachedRigidbody == null)) continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					if (Overlaps(a, b)) now.Add((a, b));
				}
			foreach (var pair in now) Notify(pair.Item1, pair.Item2, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				if (!pair.Item1.destroyed && !pair.Item2.destroyed) Notify(pair.Item1, pair.Item2, "Exit");
			touching = now;
		}

		static void Notify(Collider2D a, Collider2D b, string phase)
		{
			if (a.destroyed || b.destroyed) return;
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.SendMessage("OnTrigger" + phase + "2D", b, SendMessageOptions.DontRequireReceiver);
				if (!b.destroyed && !a.destroyed) b.gameObject.SendMessage("OnTrigger" + phase + "2D", a, SendMessageOptions.DontRequireReceiver);
				return;
			}
			a.gameObject.SendMessage("OnCollision" + phase + "2D", Contact(a, b), SendMessageOptions.DontRequireReceiver);
			if (!b.destroyed && !a.destroyed) b.gameObject.SendMessage("OnCollision" + phase + "2D", Contact(b, a), SendMessageOptions.DontRequireReceiver);
		}

		static Collision2D Contact(Collider2D self, Collider2D other)
		{
			Bounds x = self.bounds, y = other.bounds;
			var point = new Vector2((Math.Max(x.min.x, y.min.x) + Math.Min(x.max.x, y.max.x)) / 2, (Math.Max(x.min.y, y.min.y) + Math.Min(x.max.y, y.max.y)) / 2);
			Vector2 normal = ((Vector2)(x.center - y.center));
			float m = normal.magnitude;
			Rigidbody2D rs = self.attachedRigidbody, ro = other.attachedRigidbody;
			return new Collision2D
			{
				collider = other,
				contacts = new[] { new ContactPoint2D { point = point, normal = m > 0 ? normal / m : Vector2.zero, collider = other, otherCollider = self } },
				relativeVelocity = (ro == null ? Vector2.zero : ro.velocity) - (rs == null ? Vector2.zero : rs.velocity),
			};
		}
	}
}
