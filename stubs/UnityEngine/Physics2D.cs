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

	// The physics step: bodies move (by velocity or by scripts) and are stopped by solid colliders; then
	// every pair of touching colliders (one side having a Rigidbody2D) gets Enter/Stay/Exit messages.
	internal static class PhysicsWorld
	{
		const float TouchDistance = 0.01f;
		const float BlockDepth = 0.001f;

		// A collider's world shape for this step (rotation turns only its center): a box (center, half size) or a circle.
		class Shape
		{
			public Collider2D col;
			public bool box;
			public Vector2 c, h;
			public float r;
			public bool body;
		}

		class Pair
		{
			public Shape a, b;
		}

		static Dictionary<(long, long), Pair> touching = new Dictionary<(long, long), Pair>();
		static Dictionary<Rigidbody2D, Vector3> lastPositions = new Dictionary<Rigidbody2D, Vector3>();

		internal static void Reset() { touching.Clear(); lastPositions.Clear(); }

		static (long, long) Key(Collider2D a, Collider2D b)
		{
			return a.order < b.order ? (a.order, b.order) : (b.order, a.order);
		}

		static bool Present(Collider2D c)
		{
			return !c.destroyed && c.gameObject != null && !c.gameObject.destroyed && c.gameObject.activeInHierarchy;
		}

		static bool HasBody(GameObject g)
		{
			for (Transform t = g.transform; t != null; t = t.parentRaw)
				if (t.gameObject.GetComponent<Rigidbody2D>() != null)
					return true;
			return false;
		}

		static void Measure(Shape s)
		{
			Transform t = s.col.transform;
			Vector3 scale = t.lossyScale;
			Vector3 p = t.position;
			BoxCollider2D b = s.col as BoxCollider2D;
			CircleCollider2D ci = s.col as CircleCollider2D;
			Vector2 off = b != null ? b.center : ci != null ? ci.center : Vector2.zero;
			// The center turns with the object about z (a door turned over has its box on the other side).
			float a = t.rotation.eulerAngles.z * Mathf.Deg2Rad;
			off = new Vector2(off.x * Mathf.Cos(a) - off.y * Mathf.Sin(a), off.x * Mathf.Sin(a) + off.y * Mathf.Cos(a));
			s.c = new Vector2(p.x + off.x * scale.x, p.y + off.y * scale.y);
			s.box = b != null;
			if (b != null)
				s.h = new Vector2(Math.Abs(b.size.x * scale.x) * 0.5f, Math.Abs(b.size.y * scale.y) * 0.5f);
			else
				s.r = ci != null ? ci.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y)) : 0f;
		}

		internal static void Step(List<Collider2D> colliders)
		{
			float dt = Time.fixedDeltaTime;
			List<Shape> live = new List<Shape>();
			foreach (Collider2D c in colliders)
				if (Present(c) && c.enabled && (c is BoxCollider2D || c is CircleCollider2D))
				{
					Shape s = new Shape { col = c, body = HasBody(c.gameObject) };
					Measure(s);
					live.Add(s);
				}

			// Move the bodies: by their velocity, and by what scripts moved them since the last step.
			// A dynamic body whose move makes it overlap a solid collider stops where it touches it. A move of
			// more than a unit in one step is a script putting the body somewhere (Door): it stays put there.
			HashSet<(long, long)> blocked = new HashSet<(long, long)>();
			Dictionary<Rigidbody2D, Vector3> stood = new Dictionary<Rigidbody2D, Vector3>();
			foreach (Rigidbody2D body in Engine.Bodies())
			{
				Transform t = body.transform;
				Vector3 here = t.position;
				Vector3 target = here + (Vector3)(body.velocity * dt);
				Vector3 start;
				if (!lastPositions.TryGetValue(body, out start))
					start = here;
				start.z = here.z;
				target.z = here.z;
				Vector2 move = target - start;
				t.position = target;
				stood[body] = target;
				List<Shape> own = new List<Shape>();
				foreach (Shape s in live)
					if (s.col.gameObject == body.gameObject)
					{
						Measure(s);
						if (!s.col.isTrigger)
							own.Add(s);
					}
				if (body.isKinematic || move == Vector2.zero || own.Count == 0 || move.magnitude > 1f)
					continue;
				// Shapes are measured at target; an offset of (f - 1) * move puts them at start + f * move.
				List<Shape> near = Near(own, live, move);
				List<Shape> hits = NewHits(own, near, move, 1f);
				if (hits.Count == 0)
					continue;
				// Blocked: go as far as possible without a new overlap, so the wall is touched.
				float lo = 0f, hi = 1f;
				for (int i = 0; i < 12; i++)
				{
					float mid = (lo + hi) * 0.5f;
					if (NewHits(own, near, move, mid).Count == 0) lo = mid; else hi = mid;
				}
				t.position = start + (Vector3)(move * lo);
				stood[body] = t.position;
				body.velocity = Vector2.zero;
				foreach (Shape s in own)
				{
					Measure(s);
					foreach (Shape h in hits)
						blocked.Add(Key(s.col, h.col));
				}
			}
			lastPositions = stood;
			foreach (Shape s in live)
				Measure(s);

			// Find the touching pairs.
			Dictionary<(long, long), Pair> now = new Dictionary<(long, long), Pair>();
			for (int i = 0; i < live.Count; i++)
			{
				Shape a = live[i];
				if (!a.body)
					continue;
				for (int j = 0; j < live.Count; j++)
				{
					Shape b = live[j];
					// A pair of two bodies is looked at once, from the first of them.
					if (j == i || (b.body && j < i))
						continue;
					if (ReferenceEquals(a.col.gameObject, b.col.gameObject))
						continue;
					Vector2 n;
					(long, long) key = Key(a.col, b.col);
					if (Separation(a, b, Vector2.zero, out n) <= TouchDistance || blocked.Contains(key))
						now[key] = new Pair { a = a, b = b };
				}
			}

			// Exits: pairs no longer touching whose objects are still there and active.
			foreach (KeyValuePair<(long, long), Pair> kv in touching)
			{
				if (now.ContainsKey(kv.Key))
					continue;
				Pair p = kv.Value;
				if (!Present(p.a.col) || !Present(p.b.col))
					continue;
				Measure(p.a);
				Measure(p.b);
				Send(p, "Exit");
			}
			Dictionary<(long, long), Pair> before = touching;
			touching = now;
			foreach (KeyValuePair<(long, long), Pair> kv in now)
				Send(kv.Value, before.ContainsKey(kv.Key) ? "Stay" : "Enter");
		}

		static Vector2 Extent(Shape s) { return s.box ? s.h : new Vector2(s.r, s.r); }

		// The shapes whose bounds meet the bounds swept by the body's shapes over the move.
		static List<Shape> Near(List<Shape> own, List<Shape> live, Vector2 move)
		{
			List<Shape> near = new List<Shape>();
			foreach (Shape o in live)
			{
				Vector2 eo = Extent(o);
				foreach (Shape s in own)
				{
					Vector2 es = Extent(s);
					Vector2 mid = s.c - move * 0.5f;
					if (Math.Abs(mid.x - o.c.x) <= es.x + eo.x + Math.Abs(move.x) * 0.5f + TouchDistance
						&& Math.Abs(mid.y - o.c.y) <= es.y + eo.y + Math.Abs(move.y) * 0.5f + TouchDistance)
					{
						near.Add(o);
						break;
					}
				}
			}
			return near;
		}

		// Solid colliders that the body's shapes would overlap (more than before the move) at start + f * move.
		static List<Shape> NewHits(List<Shape> own, List<Shape> live, Vector2 move, float f)
		{
			List<Shape> hits = new List<Shape>();
			Vector2 atStart = move * -1f;
			Vector2 atF = move * (f - 1f);
			foreach (Shape s in own)
				foreach (Shape o in live)
				{
					if (o.col.isTrigger || ReferenceEquals(o.col.gameObject, s.col.gameObject))
						continue;
					Vector2 n;
					float after = Separation(s, o, atF, out n);
					if (after >= -BlockDepth)
						continue;
					float before = Separation(s, o, atStart, out n);
					if (after < before - 1e-5f && !hits.Contains(o))
						hits.Add(o);
				}
			return hits;
		}

		static void Send(Pair p, string phase)
		{
			bool trigger = p.a.col.isTrigger || p.b.col.isTrigger;
			Vector2 n;
			Separation(p.a, p.b, Vector2.zero, out n);
			Vector2 point = (p.a.c + p.b.c) * 0.5f;
			Deliver(p.a.col, p.b.col, trigger, phase, n, point);
			Deliver(p.b.col, p.a.col, trigger, phase, Neg(n), point);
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

		// Gap between the two shapes, a moved by offset (negative when they overlap), and the normal
		// from b toward a along the axis of least penetration.
		static float Separation(Shape a, Shape b, Vector2 offset, out Vector2 normal)
		{
			Vector2 ca = a.c + offset, cb = b.c;
			if (a.box && b.box)
			{
				float dx = Math.Abs(ca.x - cb.x) - (a.h.x + b.h.x);
				float dy = Math.Abs(ca.y - cb.y) - (a.h.y + b.h.y);
				if (dx > dy)
				{
					normal = new Vector2(ca.x >= cb.x ? 1f : -1f, 0f);
					return dy > 0f ? Length(dx, dy) : dx;
				}
				normal = new Vector2(0f, ca.y >= cb.y ? 1f : -1f);
				return dx > 0f ? Length(dx, dy) : dy;
			}
			if (!a.box && !b.box)
			{
				Vector2 d = ca - cb;
				float dist = d.magnitude;
				normal = dist > 1e-6f ? d / dist : new Vector2(0f, 1f);
				return dist - a.r - b.r;
			}
			if (a.box)
			{
				float s = BoxCircle(ca, a.h, cb, b.r, out normal);
				normal = Neg(normal);
				return s;
			}
			return BoxCircle(cb, b.h, ca, a.r, out normal);
		}

		// -v without negative zeros.
		static Vector2 Neg(Vector2 v) { return new Vector2(0f - v.x, 0f - v.y); }

		static float Length(float dx, float dy)
		{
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
