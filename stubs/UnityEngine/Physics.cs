// Stand-in for the Unity engine: bodies, colliders and joints, and a plain contact pass in place of the physics engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic, fixedAngle;
		public float gravityScale = 1;
	}

	/// <summary>A collider with no size of its own is a 1×1 box at the transform.</summary>
	public class Collider2D : Component
	{
		public bool isTrigger;
		internal virtual Vector2 Center { get { return transform.position; } }
		internal virtual Vector2 Size { get { return transform.lossyScale; } }
		internal virtual float Radius { get { return -1; } }

		internal bool Contains(Vector2 p)
		{
			Vector2 d = p - Center;
			return Radius >= 0 ? d.magnitude < Radius : System.Math.Abs(d.x) < Size.x / 2 && System.Math.Abs(d.y) < Size.y / 2;
		}

		internal bool Overlaps(Collider2D other)
		{
			if (Radius < 0 && other.Radius >= 0) return other.Overlaps(this);
			Vector2 d = other.Center - Center;
			if (Radius < 0) return System.Math.Abs(d.x) < (Size.x + other.Size.x) / 2 && System.Math.Abs(d.y) < (Size.y + other.Size.y) / 2;
			if (other.Radius >= 0) return d.magnitude < Radius + other.Radius;
			Vector2 half = other.Size * .5f;
			var nearest = new Vector2(System.Math.Clamp(-d.x, -half.x, half.x), System.Math.Clamp(-d.y, -half.y, half.y));
			return (d + nearest).magnitude < Radius;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
		internal override Vector2 Center
		{
			get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(center.x * s.x, center.y * s.y); }
		}
		internal override Vector2 Size
		{
			get { Vector3 s = transform.lossyScale; return new Vector2(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y)); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = .5f;
		internal override float Radius
		{
			get { Vector3 s = transform.lossyScale; return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y)); }
		}
	}

	public class Collision2D
	{
		public Transform transform { get; internal set; }
		public Vector2 relativeVelocity { get; internal set; }
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public Vector2 anchor;
	}

	public class DistanceJoint2D : Joint2D
	{
		public float distance;
	}

	public class SpringJoint2D : Joint2D { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		/// <summary>With a zero direction: the collider under the point, the newest first.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = Host.All<Collider2D>().LastOrDefault(c => c.Contains(origin)) };
		}

		internal static void Reset() { contacts.Clear(); }

		/// <summary>Moves the bodies by their velocity, then sends the contacts that begin, the ones touching this step (Stay) and the ones that end.</summary>
		internal static void Step()
		{
			foreach (Rigidbody2D body in Host.All<Rigidbody2D>())
				if (!body.isKinematic) body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			List<Collider2D> all = Host.All<Collider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					if (!all[i].Overlaps(all[j])) continue;
					var pair = (all[i], all[j]);
					now.Add(pair);
					bool trigger;
					bool stays = contacts.TryGetValue(pair, out trigger);
					if (!stays) contacts[pair] = trigger = all[i].isTrigger || all[j].isTrigger;
					if (!stays) Tell(pair, trigger, "Enter2D");
					Tell(pair, trigger, "Stay2D");
				}
			foreach (var pair in contacts.Keys.Where(p => !now.Contains(p)).ToList())
			{
				Tell(pair, contacts[pair], "Exit2D");
				contacts.Remove(pair);
			}
		}

		static void Tell((Collider2D a, Collider2D b) pair, bool trigger, string phase)
		{
			if (trigger)
			{
				pair.a.gameObject.Send("OnTrigger" + phase, pair.b);
				pair.b.gameObject.Send("OnTrigger" + phase, pair.a);
				return;
			}
			Rigidbody2D ra = pair.a.rigidbody2D, rb = pair.b.rigidbody2D;
			Vector2 relative = (ra == null ? Vector2.zero : ra.velocity) - (rb == null ? Vector2.zero : rb.velocity);
			pair.a.gameObject.Send("OnCollision" + phase, new Collision2D { transform = pair.b.transform, relativeVelocity = relative });
			pair.b.gameObject.Send("OnCollision" + phase, new Collision2D { transform = pair.a.transform, relativeVelocity = relative });
		}
	}
}
