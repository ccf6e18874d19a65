// Stand-in for the Unity engine (not the engine): 2D colliders, rigidbodies and a plain physics step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		bool _isTrigger;

		public bool isTrigger { get { return _isTrigger; } set { _isTrigger = value; } }
	}

	public class BoxCollider2D : Collider2D
	{
		Vector2 _size = new Vector2(1f, 1f);
		Vector2 _center = Vector2.zero;

		public Vector2 size { get { return _size; } set { _size = value; } }
		public Vector2 center { get { return _center; } set { _center = value; } }
	}

	public class CircleCollider2D : Collider2D
	{
		float _radius = 0.5f;
		Vector2 _center = Vector2.zero;

		public float radius { get { return _radius; } set { _radius = value; } }
		public Vector2 center { get { return _center; } set { _center = value; } }
	}

	public class Rigidbody2D : Component
	{
		Vector2 _velocity = Vector2.zero;
		float _angularVelocity;
		bool _isKinematic;
		float _gravityScale = 1f;
		float _mass = 1f;

		public Vector2 velocity { get { return _velocity; } set { _velocity = value; } }
		public float angularVelocity { get { return _angularVelocity; } set { _angularVelocity = value; } }
		public bool isKinematic { get { return _isKinematic; } set { _isKinematic = value; } }
		public float gravityScale { get { return _gravityScale; } set { _gravityScale = value; } }
		public float mass { get { return _mass; } set { _mass = value; } }

		public void AddForce(Vector2 force) { _velocity = _velocity + force * Time.fixedDeltaTime / (_mass > 0f ? _mass : 1f); }
		public void AddTorque(float torque) { _angularVelocity += torque * Time.fixedDeltaTime; }
		public void Sleep() { _velocity = Vector2.zero; _angularVelocity = 0f; }
	}

	public struct ContactPoint2D
	{
		Vector2 _normal, _point;

		internal ContactPoint2D(Vector2 point, Vector2 normal) { _point = point; _normal = normal; }

		public Vector2 normal { get { return _normal; } }
		public Vector2 point { get { return _point; } }
	}

	public class Collision2D
	{
		internal GameObject other;
		internal Collider2D otherCollider;
		internal ContactPoint2D[] points;

		public GameObject gameObject { get { return other; } }
		public Collider2D collider { get { return otherCollider; } }
		public Transform transform { get { return other != null ? other.transform : null; } }
		public Rigidbody2D rigidbody { get { return other != null ? other.GetComponent<Rigidbody2D>() : null; } }
		public ContactPoint2D[] contacts { get { return points; } }
	}

	// The physics step: bodies move by their velocity and are stopped by solid colliders; then every pair
	// of touching colliders (one side having a Rigidbody2D) gets Enter/Stay/Exit messages.
	internal static class PhysicsWorld
	{
		const float TouchDistance = 0.01f;
		const float BlockDepth = 0.001f;

		class Pair
		{
			public Collider2D a, b;
		}

		static Dictionary<long, Pair> touching = new Dictionary<long, Pair>();
		static long nextId = 1;
		static readonly Dictionary<Collider2D, long> ids = new Dictionary<Collider2D, long>();

		internal static void Reset() { touching.Clear(); ids.Clear(); }

		static long Id(Collider2D c)
		{
			long id;
			if (!ids.TryGetValue(c, out id))
			{
				id = nextId++;
				ids[c] = id;
			}
			return id;
		}

		static long Key(Collider2D a, Collider2D b)
		{
			long ia = Id(a), ib = Id(b);
			return ia < ib ? (ia << 32) | ib : (ib << 32) | ia;
		}

		static bool Usable(Collider2D c)
		{
			return !c.destroyed && c.enabled && c.gameObject != null && !c.gameObject.destroyed && c.gameObject.activeInHierarchy;
		}

		static bool HasBody(GameObject g)
		{
			for (Transform t = g.transform; t != null; t = t.parentRaw)
				if (t.gameObject.GetComponent<Rigidbody2D>() != null)
					return true;
			return false;
		}

		internal static void Step(List<Collider2D> colliders)
		{
			float dt = Time.fixedDeltaTime;
			List<Collider2D> live = new List<Collider2D>();
			foreach (Collider2D c in colliders)
				if (Usable(c))
					live.Add(c);

			// Move the bodies.
			HashSet<long> blocked = new HashSet<long>();
			foreach (Rigidbody2D body in Engine.Bodies())
			{
				if (body.velocity == Vector2.zero)
					continue;
				Transform t = body.transform;
				Vector3 start = t.position;
				Vector3 move = (Vector3)(body.velocity * dt);
				List<Collider2D> own = new List<Collider2D>();
				foreach (Collider2D c in live)
					if (c.gameObject == body.gameObject && !c.isTrigger)
						own.Add(c);
				t.position = start + move;
				if (own.Count == 0)
					continue;
				List<Collider2D> hits = NewHits(own, live, start, move, t, 1f);
				if (hits.Count == 0)
					continue;
				// Blocked: go as far as possible without a new overlap, so the wall is touched.
				float lo = 0f, hi = 1f;
				for (int i = 0; i < 12; i++)
				{
					float mid = (lo + hi) * 0.5f;
					if (NewHits(own, live, start, move, t, mid).Count == 0) lo = mid; else hi = mid;
				}
				t.position = start + move * lo;
				body.velocity = Vector2.zero;
				foreach (Collider2D c in own)
					foreach (Collider2D h in hits)
						blocked.Add(Key(c, h));
			}

			// Find the touching pairs.
			Dictionary<long, Pair> now = new Dictionary<long, Pair>();
			bool[] hasBody = new bool[live.Count];
			for (int i = 0; i < live.Count; i++)
				hasBody[i] = HasBody(live[i].gameObject);
			for (int i = 0; i < live.Count; i++)
			{
				Collider2D a = live[i];
				for (int j = i + 1; j < live.Count; j++)
				{
					if (!hasBody[i] && !hasBody[j])
						continue;
					Collider2D b = live[j];
					if (ReferenceEquals(a.gameObject, b.gameObject))
						continue;
					long key = Key(a, b);
					Vector2 n;
					if (blocked.Contains(key) || Separation(a, b, out n) <= TouchDistance)
						now[key] = new Pair { a = a, b = b };
				}
			}

			// Exits: pairs no longer touching whose objects are still there and active.
			foreach (KeyValuePair<long, Pair> kv in touching)
			{
				if (now.ContainsKey(kv.Key))
					continue;
				Pair p = kv.Value;
				if (!Present(p.a) || !Present(p.b))
					continue;
				Send(p, "Exit");
			}
			Dictionary<long, Pair> before = touching;
			touching = now;
			foreach (KeyValuePair<long, Pair> kv in now)
				Send(kv.Value, before.ContainsKey(kv.Key) ? "Stay" : "Enter");
		}

		static bool Present(Collider2D c)
		{
			return !c.destroyed && c.gameObject != null && !c.gameObject.destroyed && c.gameObject.activeInHierarchy;
		}

		// Colliders that the body's colliders would overlap (more than before) after moving by move*f.
		static List<Collider2D> NewHits(List<Collider2D> own, List<Collider2D> live, Vector3 start, Vector3 move, Transform t, float f)
		{
			List<Collider2D> hits = new List<Collider2D>();
			foreach (Collider2D c in own)
				foreach (Collider2D o in live)
				{
					if (o.isTrigger || o.gameObject == c.gameObject)
						continue;
					Vector2 n;
					t.position = start;
					float before = Separation(c, o, out n);
					t.position = start + move * f;
					float after = Separation(c, o, out n);
					if (after < -BlockDepth && after < before - 1e-5f && !hits.Contains(o))
						hits.Add(o);
				}
			t.position = start + move * f;
			return hits;
		}

		static void Send(Pair p, string phase)
		{
			bool trigger = p.a.isTrigger || p.b.isTrigger;
			Vector2 n;
			Separation(p.a, p.b, out n);
			Vector2 ca = Center(p.a), cb = Center(p.b);
			Vector2 point = (ca + cb) * 0.5f;
			Deliver(p.a, p.b, trigger, phase, n, point);
			Deliver(p.b, p.a, trigger, phase, -n, point);
		}

		// Sends the message to the MonoBehaviours of self's object; normal points from other toward self.
		static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase, Vector2 normal, Vector2 point)
		{
			if (!Present(self))
				return;
			if (trigger)
				Engine.SendToObject(self.gameObject, "OnTrigger" + phase + "2D", other);
			else
			{
				Collision2D col = new Collision2D
				{
					other = other.gameObject,
					otherCollider = other,
					points = new ContactPoint2D[] { new ContactPoint2D(point, normal) }
				};
				Engine.SendToObject(self.gameObject, "OnCollision" + phase + "2D", col);
			}
		}

		static Vector2 Center(Collider2D c)
		{
			Transform t = c.transform;
			Vector3 s = t.lossyScale;
			Vector2 off = Vector2.zero;
			if (c is BoxCollider2D) off = ((BoxCollider2D)c).center;
			else if (c is CircleCollider2D) off = ((CircleCollider2D)c).center;
			Vector3 p = t.position;
			return new Vector2(p.x + off.x * s.x, p.y + off.y * s.y);
		}

		static Vector2 Half(BoxCollider2D b)
		{
			Vector3 s = b.transform.lossyScale;
			return new Vector2(Math.Abs(b.size.x * s.x) * 0.5f, Math.Abs(b.size.y * s.y) * 0.5f);
		}

		static float Radius(CircleCollider2D c)
		{
			Vector3 s = c.transform.lossyScale;
			return c.radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
		}

		// Gap between the two shapes (negative when they overlap), and the normal from b toward a
		// along the axis of least penetration.
		internal static float Separation(Collider2D a, Collider2D b, out Vector2 normal)
		{
			Vector2 ca = Center(a), cb = Center(b);
			BoxCollider2D ba = a as BoxCollider2D, bb = b as BoxCollider2D;
			CircleCollider2D ra = a as CircleCollider2D, rb = b as CircleCollider2D;
			if (ba != null && bb != null)
			{
				Vector2 ha = Half(ba), hb = Half(bb);
				float dx = Math.Abs(ca.x - cb.x) - (ha.x + hb.x);
				float dy = Math.Abs(ca.y - cb.y) - (ha.y + hb.y);
				if (dx > dy)
				{
					normal = new Vector2(ca.x >= cb.x ? 1f : -1f, 0f);
					return dy > 0f ? Length(dx, dy) : dx;
				}
				normal = new Vector2(0f, ca.y >= cb.y ? 1f : -1f);
				return dx > 0f ? Length(dx, dy) : dy;
			}
			if (ra != null && rb != null)
			{
				Vector2 d = ca - cb;
				float dist = d.magnitude;
				normal = dist > 1e-6f ? d / dist : new Vector2(0f, 1f);
				return dist - Radius(ra) - Radius(rb);
			}
			if (ba != null && rb != null)
			{
				float s = BoxCircle(ca, Half(ba), cb, Radius(rb), out normal);
				normal = -normal;
				return s;
			}
			if (ra != null && bb != null)
				return BoxCircle(cb, Half(bb), ca, Radius(ra), out normal);
			normal = Vector2.zero;
			return float.MaxValue;
		}

		static float Length(float dx, float dy)
		{
			if (dx <= 0f) return dy;
			if (dy <= 0f) return dx;
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		// Gap between a box and a circle; normal from the box toward the circle.
		static float BoxCircle(Vector2 bc, Vector2 h, Vector2 cc, float r, out Vector2 normal)
		{
			Vector2 d = cc - bc;
			bool inside = Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
			if (inside)
			{
				float px = h.x - Math.Abs(d.x), py = h.y - Math.Abs(d.y);
				if (px < py)
				{
					normal = new Vector2(d.x >= 0f ? 1f : -1f, 0f);
					return -(px + r);
				}
				normal = new Vector2(0f, d.y >= 0f ? 1f : -1f);
				return -(py + r);
			}
			Vector2 closest = new Vector2(Mathf.Clamp(d.x, -h.x, h.x), Mathf.Clamp(d.y, -h.y, h.y));
			Vector2 off = d - closest;
			float dist = off.magnitude;
			normal = dist > 1e-6f ? off / dist : new Vector2(0f, 1f);
			return dist - r;
		}
	}
}
