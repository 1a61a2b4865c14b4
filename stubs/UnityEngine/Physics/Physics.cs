// Stand-in for the Unity engine's 3D physics (UnityEngine.Physics and the physics step): written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Runs a simplified 3D physics step on each fixed step and answers ray, sphere, overlap and
	/// sweep queries, treating every collider as its axis-aligned world box, unlike Unity, which
	/// uses each collider's real shape. Each step integrates bodies, applies joints, pushes
	/// overlapping solid boxes apart in up to three passes, then compares this step's touching
	/// pairs with the last step's to send Enter, Stay and Exit to both sides. Separation changes
	/// only positions and velocities, so a contact never makes a body spin, as it can in Unity.
	/// </summary>
	public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

	// Every collider is its world box. Each fixed step: bodies integrate, joints pull, solid boxes push
	// moving bodies apart, then OnTrigger*/OnCollision* Enter/Stay/Exit go to both sides.
	// Queries test the same boxes; a ray or sphere that starts inside a box does not hit it.
	public static class Physics
	{
		const int DefaultRaycastLayers = -5;
		const int AllLayers = -1;
		const float Skin = 0.005f;
		const float Friction = 0.6f;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static bool hooked;
		static HashSet<long> ignored = new HashSet<long>();
		static HashSet<int> ignoredLayers = new HashSet<int>();
		static Dictionary<long, Pair> touching = new Dictionary<long, Pair>();

		class Shape
		{
			public Collider collider;
			public Rigidbody body;
			public Bounds box;
			public int order;
		}

		class Pair
		{
			public Shape a;
			public Shape b;
			public bool trigger;
		}

		internal static void Hook()
		{
			if (hooked)
			{
				return;
			}
			hooked = true;
			Engine.FixedStep += Simulate;
			Engine.Resetting += () =>
			{
				ignored.Clear();
				ignoredLayers.Clear();
				touching.Clear();
				gravity = new Vector3(0f, -9.81f, 0f);
			};
		}

		static long Key(Object a, Object b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (collider1 == null || collider2 == null)
			{
				return;
			}
			if (ignore)
			{
				ignored.Add(Key(collider1, collider2));
			}
			else
			{
				ignored.Remove(Key(collider1, collider2));
			}
		}

		// The project's layer collision matrix (the host sets it): bodies and triggers on these two layers never touch.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore)
			{
				ignoredLayers.Add(LayerKey(layer1, layer2));
			}
			else
			{
				ignoredLayers.Remove(LayerKey(layer1, layer2));
			}
		}

		static int LayerKey(int a, int b)
		{
			return Math.Min(a, b) * 32 + Math.Max(a, b);
		}

		// ---- the step ----

		static void Simulate(float dt)
		{
			List<Shape> shapes = new List<Shape>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			List<Joint> joints = new List<Joint>();
			foreach (GameObject go in Engine.AllObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.GetComponents<Component>())
				{
					if (c is Rigidbody)
					{
						bodies.Add((Rigidbody)c);
					}
					else if (c is Joint)
					{
						joints.Add((Joint)c);
					}
				}
			}
			foreach (Rigidbody body in bodies)
			{
				if (body != null)
				{
					body.Integrate(dt);
				}
			}
			HashSet<long> jointPairs = new HashSet<long>();
			foreach (Joint joint in joints)
			{
				if (joint == null || !joint.gameObject.activeInHierarchy)
				{
					continue;
				}
				joint.Apply(dt);
				if (joint == null)
				{
					continue;
				}
				Rigidbody own = joint.GetComponent<Rigidbody>();
				if (!joint.enableCollision && own != null && joint.connectedBody != null)
				{
					jointPairs.Add(Key(own, joint.connectedBody));
				}
			}
			foreach (Collider c in LiveColliders())
			{
				Shape s = new Shape();
				s.collider = c;
				s.body = c.attachedRigidbody;
				s.box = c.WorldBounds();
				shapes.Add(s);
			}
			HashSet<Rigidbody> rubbed = new HashSet<Rigidbody>();
			for (int pass = 0; pass < 3 && Separate(shapes, jointPairs, rubbed, dt); pass++)
			{
			}
			Report(shapes, jointPairs);
		}

		// The box of the body's first collider (for its moment of inertia).
		internal static Vector3 BodySize(Rigidbody body)
		{
			foreach (Collider c in body.GetComponentsInChildren<Collider>())
			{
				if (c.Live && c.attachedRigidbody == body)
				{
					return c.WorldBounds().size;
				}
			}
			return Vector3.one;
		}

		static bool Dynamic(Rigidbody body)
		{
			return body != null && body.Dynamic;
		}

		static bool Ignored(Shape a, Shape b, HashSet<long> jointPairs)
		{
			if (ignored.Contains(Key(a.collider, b.collider)) || ignoredLayers.Contains(LayerKey(a.collider.gameObject.layer, b.collider.gameObject.layer)))
			{
				return true;
			}
			return a.body != null && b.body != null && jointPairs.Contains(Key(a.body, b.body));
		}

		static float Axis(Vector3 v, int k)
		{
			return k == 0 ? v.x : k == 1 ? v.y : v.z;
		}

		static Vector3 Unit(int k)
		{
			return k == 0 ? Vector3.right : k == 1 ? Vector3.up : Vector3.forward;
		}

		// Overlap depth along an axis (negative: the gap between them).
		static float Depth(Bounds a, Bounds b, int k)
		{
			return Math.Min(Axis(a.max, k) - Axis(b.min, k), Axis(b.max, k) - Axis(a.min, k));
		}

		static bool Movable(Rigidbody body, int k)
		{
			return Dynamic(body) && !body.PositionFrozen(k);
		}

		// Pushes overlapping solid boxes apart along their shallowest movable axis; true if anything moved.
		// A body resting on another loses sliding speed to friction, once a step.
		static bool Separate(List<Shape> shapes, HashSet<long> jointPairs, HashSet<Rigidbody> rubbed, float dt)
		{
			bool moved = false;
			SortByLeft(shapes);
			for (int i = 0; i < shapes.Count; i++)
			{
				for (int j = i + 1; j < shapes.Count && shapes[j].box.min.x <= shapes[i].box.max.x + Skin; j++)
				{
					Shape a = shapes[i], b = shapes[j];
					if (a.collider.isTrigger || b.collider.isTrigger || ReferenceEquals(a.body, b.body) || (!Dynamic(a.body) && !Dynamic(b.body)) || Ignored(a, b, jointPairs))
					{
						continue;
					}
					int axis = -1;
					float depth = float.MaxValue;
					bool overlap = true;
					for (int k = 0; k < 3; k++)
					{
						float d = Depth(a.box, b.box, k);
						if (d <= 1e-5f)
						{
							overlap = false;
							break;
						}
						if (d < depth && (Movable(a.body, k) || Movable(b.body, k)))
						{
							depth = d;
							axis = k;
						}
					}
					if (!overlap || axis < 0)
					{
						continue;
					}
					float sign = Axis(a.box.center, axis) >= Axis(b.box.center, axis) ? 1f : -1f;
					Vector3 n = Unit(axis) * sign;
					bool am = Movable(a.body, axis), bm = Movable(b.body, axis);
					float shareA = am && bm ? 0.5f : am ? 1f : 0f;
					Shift(shapes, a.body, n * (depth * shareA));
					Shift(shapes, b.body, n * (-depth * (1f - shareA)));
					float va = am ? Vector3.Dot(a.body.velocity, n) : 0f;
					float vb = bm ? Vector3.Dot(b.body.velocity, n) : 0f;
					if (va - vb < 0f)
					{
						// Closing in: they end up moving together along the axis (momentum kept between two bodies).
						float common = am && bm ? (a.body.mass * va + b.body.mass * vb) / Math.Max(a.body.mass + b.body.mass, 1e-7f) : 0f;
						if (am)
						{
							a.body.velocity += n * (common - va);
						}
						if (bm)
						{
							b.body.velocity += n * (common - vb);
						}
					}
					if (axis == 1)
					{
						Rub(sign > 0f ? a.body : b.body, sign > 0f ? b.body : a.body, rubbed, dt);
					}
					moved = true;
				}
			}
			return moved;
		}

		static void Rub(Rigidbody body, Rigidbody under, HashSet<Rigidbody> rubbed, float dt)
		{
			if (!Dynamic(body) || !body.useGravity || !rubbed.Add(body))
			{
				return;
			}
			Vector3 floor = under != null ? under.velocity : Vector3.zero;
			Vector3 slide = new Vector3(body.velocity.x - floor.x, 0f, body.velocity.z - floor.z);
			float speed = slide.magnitude;
			if (speed > 0f)
			{
				body.velocity -= slide * (Math.Min(speed, Friction * gravity.magnitude * dt) / speed);
			}
		}

		// Left edge order (stable: ties keep scene order), so pair loops can stop at the first box past the right edge.
		static void SortByLeft(List<Shape> shapes)
		{
			for (int i = 0; i < shapes.Count; i++)
			{
				shapes[i].order = i;
			}
			shapes.Sort((p, q) =>
			{
				int c = p.box.min.x.CompareTo(q.box.min.x);
				return c != 0 ? c : p.order.CompareTo(q.order);
			});
		}

		static void Shift(List<Shape> shapes, Rigidbody body, Vector3 delta)
		{
			if (body == null || delta == Vector3.zero)
			{
				return;
			}
			body.transform.position += delta;
			foreach (Shape s in shapes)
			{
				if (ReferenceEquals(s.body, body))
				{
					Bounds moved = s.box;
					moved.center += delta;
					s.box = moved;
				}
			}
		}

		// Finds the touching pairs and sends Enter, Stay and Exit to both sides.
		static void Report(List<Shape> shapes, HashSet<long> jointPairs)
		{
			Dictionary<long, Pair> now = new Dictionary<long, Pair>();
			SortByLeft(shapes);
			for (int i = 0; i < shapes.Count; i++)
			{
				for (int j = i + 1; j < shapes.Count && shapes[j].box.min.x <= shapes[i].box.max.x + Skin; j++)
				{
					Shape a = shapes[i], b = shapes[j];
					if (ReferenceEquals(a.body, b.body))
					{
						continue;
					}
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					// A trigger pair is reported even when neither collider has a Rigidbody,
					// unlike Unity, which sends trigger messages only when at least one side has a
					// Rigidbody.
					if ((!trigger && !Dynamic(a.body) && !Dynamic(b.body)) || Ignored(a, b, jointPairs))
					{
						continue;
					}
					// Triggers need a real overlap; solid boxes count as touching within the skin.
					float depth = Math.Min(Depth(a.box, b.box, 0), Math.Min(Depth(a.box, b.box, 1), Depth(a.box, b.box, 2)));
					if (trigger ? depth > 0f : depth >= -Skin)
					{
						Pair p = new Pair();
						p.a = a;
						p.b = b;
						p.trigger = trigger;
						now[Key(a.collider, b.collider)] = p;
					}
				}
			}
			Dictionary<long, Pair> before = touching;
			touching = now;
			foreach (KeyValuePair<long, Pair> old in before)
			{
				Pair p;
				if (!now.TryGetValue(old.Key, out p) || p.trigger != old.Value.trigger)
				{
					Exchange(old.Value, "Exit");
				}
			}
			foreach (KeyValuePair<long, Pair> p in now)
			{
				Pair old;
				bool stays = before.TryGetValue(p.Key, out old) && old.trigger == p.Value.trigger;
				Exchange(p.Value, stays ? "Stay" : "Enter");
			}
		}

		static void Exchange(Pair p, string phase)
		{
			if (!p.a.collider.Live || !p.b.collider.Live)
			{
				return;
			}
			if (p.trigger)
			{
				Send(p.a, "OnTrigger" + phase, p.b.collider);
				Send(p.b, "OnTrigger" + phase, p.a.collider);
			}
			else
			{
				Send(p.a, "OnCollision" + phase, Describe(p.b, p.a, phase == "Exit"));
				Send(p.b, "OnCollision" + phase, Describe(p.a, p.b, phase == "Exit"));
			}
		}

		// The Collision that self's scripts get about other.
		static Collision Describe(Shape other, Shape self, bool exit)
		{
			Collision c = new Collision();
			c.otherCollider = other.collider;
			c.otherBody = other.body;
			if (exit)
			{
				return c;
			}
			c.velocity = (other.body != null ? other.body.stepVelocity : Vector3.zero) - (self.body != null ? self.body.stepVelocity : Vector3.zero);
			int axis = 0;
			float depth = float.MaxValue;
			Vector3 point = Vector3.zero;
			for (int k = 0; k < 3; k++)
			{
				float d = Depth(self.box, other.box, k);
				if (d < depth)
				{
					depth = d;
					axis = k;
				}
			}
			Vector3 lo = self.box.min, hi = self.box.max, olo = other.box.min, ohi = other.box.max;
			point = new Vector3((Math.Max(lo.x, olo.x) + Math.Min(hi.x, ohi.x)) * 0.5f, (Math.Max(lo.y, olo.y) + Math.Min(hi.y, ohi.y)) * 0.5f, (Math.Max(lo.z, olo.z) + Math.Min(hi.z, ohi.z)) * 0.5f);
			ContactPoint contact = new ContactPoint();
			contact.m_Point = point;
			contact.m_Normal = Unit(axis) * (Axis(self.box.center, axis) >= Axis(other.box.center, axis) ? 1f : -1f);
			// Only one contact point is made, at the centre of the two boxes' overlap, while Unity
			// can report several contacts for one collision.
			c.points = new ContactPoint[] { contact };
			return c;
		}

		// To the collider's object and, as Unity does, to its body's object when that is another one.
		static void Send(Shape self, string message, object argument)
		{
			GameObject go = self.collider.gameObject;
			if (go != null && go.activeInHierarchy)
			{
				Engine.Message(go, message, argument, true);
			}
			if (self.body != null && self.body.gameObject != go && self.body.gameObject.activeInHierarchy)
			{
				Engine.Message(self.body.gameObject, message, argument, true);
			}
		}

		// ---- queries ----

		static List<Collider> LiveColliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Engine.AllObjects())
			{
				if (go.activeInHierarchy)
				{
					foreach (Collider c in go.GetComponents<Collider>())
					{
						if (c.Live)
						{
							found.Add(c);
						}
					}
				}
			}
			return found;
		}

		static bool Passes(Collider c, int layerMask, QueryTriggerInteraction query)
		{
			// UseGlobal is treated like Collide here, with no Physics.queriesHitTriggers setting
			// to consult as in Unity.
			return (layerMask & (1 << c.gameObject.layer)) != 0 && !(c.isTrigger && query == QueryTriggerInteraction.Ignore);
		}

		internal static Vector3 Closest(Bounds box, Vector3 p)
		{
			Vector3 lo = box.min, hi = box.max;
			return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
		}

		// Slab test of a ray (unit direction) against a box; misses when the origin is inside.
		static bool RayBox(Vector3 origin, Vector3 direction, Bounds box, float maxDistance, out float distance, out Vector3 normal)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			normal = Vector3.zero;
			distance = 0f;
			for (int k = 0; k < 3; k++)
			{
				float o = Axis(origin, k), d = Axis(direction, k), lo = Axis(box.min, k), hi = Axis(box.max, k);
				if (Math.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (Math.Min(t1, t2) > near)
				{
					near = Math.Min(t1, t2);
					normal = Unit(k) * (d > 0f ? -1f : 1f);
				}
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0f || near > maxDistance)
			{
				return false;
			}
			distance = near;
			return true;
		}

		// The nearest box along the ray, each box grown by the given half-size (0 for a ray).
		static bool Cast(Vector3 origin, Vector3 direction, Vector3 grow, float maxDistance, int layerMask, QueryTriggerInteraction query, Rigidbody skip, out RaycastHit hit)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			if (direction == Vector3.zero)
			{
				return false;
			}
			float best = float.PositiveInfinity;
			foreach (Collider c in LiveColliders())
			{
				if (!Passes(c, layerMask, query) || (skip != null && c.attachedRigidbody == skip))
				{
					continue;
				}
				Bounds box = c.WorldBounds();
				Bounds grown = new Bounds(box.center, box.size + grow * 2f);
				float t;
				Vector3 normal;
				if (RayBox(origin, direction, grown, maxDistance, out t, out normal) && t < best)
				{
					best = t;
					hit.m_Collider = c;
					hit.m_Distance = t;
					hit.m_Normal = normal;
					hit.m_Point = grow == Vector3.zero ? origin + direction * t : Closest(box, origin + direction * t);
				}
			}
			return hit.m_Collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			RaycastHit hit;
			return Cast(origin, direction, Vector3.zero, maxDistance, layerMask, queryTriggerInteraction, null, out hit);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			return Cast(origin, direction, Vector3.zero, maxDistance, layerMask, queryTriggerInteraction, null, out hitInfo);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			return Cast(ray.origin, ray.direction, Vector3.zero, maxDistance, layerMask, queryTriggerInteraction, null, out hitInfo);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			// The sphere is swept as a cube of half-size radius, so near box edges and corners it
			// can hit where Unity's round sphere would pass by, and the hit point is the nearest
			// point on the struck box.
			return Cast(origin, direction, Vector3.one * Math.Abs(radius), maxDistance, layerMask, queryTriggerInteraction, null, out hitInfo);
		}

		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			return Cast(ray.origin, ray.direction, Vector3.one * Math.Abs(radius), maxDistance, layerMask, queryTriggerInteraction, null, out hitInfo);
		}

		// Every collider whose box comes within the radius of the position, in scene order.
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in LiveColliders())
			{
				if (Passes(c, layerMask, queryTriggerInteraction) && (Closest(c.WorldBounds(), position) - position).sqrMagnitude <= radius * radius)
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		// Rigidbody.SweepTest: each solid collider of the body swept as its box; the nearest hit wins.
		internal static bool Sweep(Rigidbody body, Vector3 direction, float maxDistance, QueryTriggerInteraction query, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (Collider own in body.GetComponentsInChildren<Collider>())
			{
				if (!own.Live || own.isTrigger || own.attachedRigidbody != body)
				{
					continue;
				}
				Bounds box = own.WorldBounds();
				RaycastHit h;
				if (Cast(box.center, direction, box.extents, maxDistance, AllLayers, query, body, out h) && (hit.m_Collider == null || h.m_Distance < hit.m_Distance))
				{
					hit = h;
				}
			}
			return hit.m_Collider != null;
		}
	}
}
