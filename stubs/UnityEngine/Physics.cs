// Stand-in for UnityEngine's physics: colliders as world bounds, rigidbodies moved by velocity/forces/gravity, trigger and collision messages for overlapping pairs, ray and overlap queries (no collision response).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1 }
	public enum QueryTriggerInteraction { UseGlobal = 0, Collide = 2 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	[Serializable]
	public struct LayerMask
	{
		/// <summary>
		/// Layer names come from this fixed table, while Unity reads them from the project's layer
		/// settings, so NameToLayer and LayerToName only know these entries.
		/// </summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy", "Triggers", "BodyPart", "Ignore Ragdoll", "StopMove", "PlayerNonHit" };
		[SerializeField] int m_Mask;
		public static implicit operator int(LayerMask m) { return m.m_Mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { m_Mask = i }; }
		public static int NameToLayer(string name) { return string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(names, name); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return Box(transform, Vector3.zero, Vector3.one * 0.5f); } }
		internal static Bounds Box(Transform t, Vector3 center, Vector3 half)
		{
			Vector3 s = t.lossyScale, h = new Vector3(Math.Abs(s.x) * half.x, Math.Abs(s.y) * half.y, Math.Abs(s.z) * half.z);
			Quaternion r = t.rotation;
			Vector3 a = r * new Vector3(h.x, 0, 0), b = r * new Vector3(0, h.y, 0), c = r * new Vector3(0, 0, h.z);
			Vector3 e = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
			return new Bounds(t.TransformPoint(center), e * 2f);
		}
		internal static Bounds Capsule(Transform t, Vector3 center, float radius, float height, int dir)
		{
			Vector3 half = new Vector3(radius, radius, radius);
			half[Mathf.Clamp(dir, 0, 2)] = Math.Max(height * 0.5f, radius);
			return Box(t, center, half);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return Box(transform, center, size * 0.5f); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * r)); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		public override Bounds bounds { get { return Capsule(transform, center, radius, height, direction); } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public override Bounds bounds { get { return Capsule(transform, center, radius, height, 1); } }
	}

	public class Rigidbody : Component
	{
		Vector3 accel, dv, angAccel, dw;
		Vector3? movePos;
		Quaternion? moveRot;
		bool sleeping;
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			sleeping = false;
			float m = Math.Max(mass, 1e-6f);
			switch (mode) { case ForceMode.Force: accel += f / m; break; case ForceMode.Acceleration: accel += f; break; case ForceMode.Impulse: dv += f / m; break; default: dv += f; break; }
		}
		/// <summary>
		/// Nothing in this stub ever sets sleeping, so IsSleeping stays false and every
		/// non-kinematic body is stepped each frame, while Unity puts bodies to sleep once their
		/// motion falls below a threshold.
		/// </summary>
		public bool IsSleeping() { return sleeping; }
		internal void Step(float dt)
		{
			if (movePos.HasValue) { transform.position = movePos.Value; movePos = null; }
			if (moveRot.HasValue) { transform.rotation = moveRot.Value; moveRot = null; }
			if (isKinematic || sleeping) { accel = dv = angAccel = dw = Vector3.zero; return; }
			velocity += accel * dt + dv + (useGravity ? Physics.gravity * dt : Vector3.zero);
			velocity *= Mathf.Clamp01(1f - drag * dt);
			angularVelocity = Vector3.ClampMagnitude((angularVelocity + angAccel * dt + dw) * Mathf.Clamp01(1f - angularDrag * dt), maxAngularVelocity);
			accel = dv = angAccel = dw = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if ((constraints & (RigidbodyConstraints)(2 << i)) != 0) velocity[i] = 0f;
				if ((constraints & (RigidbodyConstraints)(16 << i)) != 0) angularVelocity[i] = 0f;
			}
			transform.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 1e-6f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
		}
	}

	public class Joint : Component
	{
	}

	public class CharacterJoint : Joint
	{
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5, AllLayers = -1;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public static bool queriesHitTriggers = true;
		static readonly HashSet<long> ignored = new HashSet<long>();
		static readonly bool[,] layerIgnore = new bool[32, 32];
		class Contact { public Collider a, b; public bool trigger; }
		static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

		static Physics()
		{
			Engine.OnReset += () => { contacts = new Dictionary<long, Contact>(); ignored.Clear(); Array.Clear(layerIgnore, 0, layerIgnore.Length); gravity = new Vector3(0f, -9.81f, 0f); queriesHitTriggers = true; };
		}
		static long Key(Object a, Object b) { int x = a.GetInstanceID(), y = b.GetInstanceID(); return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x; }

		static List<Collider> Live()
		{
			List<Collider> r = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>()) if (c.enabled) r.Add(c);
			return r;
		}
		static bool Overlap(Collider a, Bounds ba, Collider b, Bounds bb)
		{
			if (!ba.Intersects(bb)) return false;
			SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
			if (sa != null && sb != null) { float r = sa.WorldRadius + sb.WorldRadius; return (ba.center - bb.center).sqrMagnitude <= r * r; }
			if (sa != null) return bb.SqrDistance(ba.center) <= sa.WorldRadius * sa.WorldRadius;
			if (sb != null) return ba.SqrDistance(bb.center) <= sb.WorldRadius * sb.WorldRadius;
			return true;
		}
		static bool Moving(Rigidbody r) { return r != null && !r.isKinematic; }

		public static void Simulate(float dt)
		{
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody>()) r.Step(dt);
			List<Collider> cs = Live();
			Bounds[] bs = new Bounds[cs.Count];
			Rigidbody[] rbs = new Rigidbody[cs.Count];
			for (int i = 0; i < cs.Count; i++) { bs[i] = cs[i].bounds; rbs[i] = cs[i].attachedRigidbody; }
			Dictionary<long, Contact> now = new Dictionary<long, Contact>();
			List<KeyValuePair<Contact, string>> events = new List<KeyValuePair<Contact, string>>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					bool bodyA = rbs[i] != null || a is CharacterController, bodyB = rbs[j] != null || b is CharacterController;
					if (!bodyA && !bodyB) continue;
					if (a.gameObject == b.gameObject || (rbs[i] != null && rbs[i] == rbs[j])) continue;
					bool trig = a.isTrigger || b.isTrigger;
					if (!trig && !Moving(rbs[i]) && !Moving(rbs[j])) continue;
					if (layerIgnore[a.gameObject.layer & 31, b.gameObject.layer & 31] || ignored.Contains(Key(a, b))) continue;
					if (!Overlap(a, bs[i], b, bs[j])) continue;
					long k = Key(a, b);
					Contact c;
					if (contacts.TryGetValue(k, out c) && c.trigger == trig) events.Add(new KeyValuePair<Contact, string>(c, "Stay"));
					else
					{
						if (c != null) events.Add(new KeyValuePair<Contact, string>(c, "Exit"));
						c = new Contact { a = a, b = b, trigger = trig };
						events.Add(new KeyValuePair<Contact, string>(c, "Enter"));
					}
					now[k] = c;
				}
			foreach (var kv in contacts)
			{
				if (now.ContainsKey(kv.Key)) continue;
				Contact c = kv.Value;
				if (c.a != null && c.b != null && c.a.gameObject.activeInHierarchy && c.b.gameObject.activeInHierarchy) events.Add(new KeyValuePair<Contact, string>(c, "Exit"));
			}
			contacts = now;
			foreach (var e in events)
			{
				Contact c = e.Key;
				if (c.a == null || c.b == null) continue;
				string msg = (c.trigger ? "OnTrigger" : "OnCollision") + e.Value;
				Deliver(c.a, c.b, msg, c.trigger);
				if (c.a == null || c.b == null) continue;
				Deliver(c.b, c.a, msg, c.trigger);
			}
		}
		static void Deliver(Collider self, Collider other, string msg, bool trigger)
		{
			object arg = other;
			if (!trigger) arg = new Collision { collider = other };
			GameObject g = self.gameObject;
			Rigidbody rb = self.attachedRigidbody;
			g.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != g) rb.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// Every collider, spheres and capsules included, is hit at its world-aligned bounding box,
		/// so hit points and distances can differ from Unity, which tests the real shape.
		/// </summary>
		internal static bool Hit(Collider c, Ray ray, float maxDistance, float inflate, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Bounds b = c.bounds;
			if (inflate > 0f) b.Expand(inflate * 2f);
			Vector3 o = ray.origin, d = ray.direction, mn = b.min, mx = b.max;
			if (b.Contains(o)) return false;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < mn[i] || o[i] > mx[i]) return false; continue; }
				float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tmin) tmin = t1;
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			if (tmin < 0f || tmin > maxDistance) return false;
			hit = new RaycastHit { point = ray.GetPoint(tmin), distance = tmin, collider = c };
			return true;
		}
		static bool Pass(Collider c, int mask, QueryTriggerInteraction q)
		{
			if ((mask & (1 << c.gameObject.layer)) == 0) return false;
			return !c.isTrigger || (q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers));
		}
		static List<RaycastHit> Cast(Ray ray, float radius, float maxDistance, int mask, QueryTriggerInteraction q)
		{
			List<RaycastHit> r = new List<RaycastHit>();
			RaycastHit h;
			foreach (Collider c in Live()) if (Pass(c, mask, q) && Hit(c, ray, maxDistance, radius, out h)) r.Add(h);
			// Hits come back sorted nearest first, while the order of Unity's RaycastAll results
			// is not guaranteed.
			r.Sort((x, y) => x.distance.CompareTo(y.distance));
			return r;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Cast(ray, 0f, maxDistance, layerMask, q).ToArray(); }
		/// <summary>
		/// Only sphere colliders are tested by centre distance; every other collider is tested
		/// against its world-aligned bounding box, which can report overlaps that Unity's shape
		/// test would miss.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{
			List<Collider> r = new List<Collider>();
			foreach (Collider c in Live())
			{
				if (!Pass(c, layerMask, q)) continue;
				SphereCollider s = c as SphereCollider;
				Bounds b = c.bounds;
				bool hit = s != null ? (b.center - position).sqrMagnitude <= (radius + s.WorldRadius) * (radius + s.WorldRadius) : b.SqrDistance(position) <= radius * radius;
				if (hit) r.Add(c);
			}
			return r.ToArray();
		}
	}
}
