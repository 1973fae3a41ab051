// Stand-in for UnityEngine's physics: colliders as world bounds, rigidbodies moved by velocity/forces/gravity, trigger and collision messages for overlapping pairs, ray and overlap queries (no collision response).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
	public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }
	public enum PhysicMaterialCombine { Average = 0, Minimum = 2, Multiply = 1, Maximum = 3 }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	[Serializable]
	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy", "Triggers", "BodyPart", "Ignore Ragdoll", "StopMove", "PlayerNonHit" };
		[SerializeField] int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask m) { return m.m_Mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { m_Mask = i }; }
		public static int NameToLayer(string name) { return string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(names, name); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
		public static int GetMask(params string[] layerNames) { int m = 0; foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction = 0.6f, staticFriction = 0.6f, bounciness;
		public PhysicMaterialCombine frictionCombine, bounceCombine;
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
		public float separation { get { return 0f; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 relativeVelocity { get; internal set; }
		public Vector3 impulse { get { return Vector3.zero; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public float contactOffset = 0.01f;
		public PhysicMaterial sharedMaterial;
		public PhysicMaterial material { get { return sharedMaterial ?? (sharedMaterial = new PhysicMaterial()); } set { sharedMaterial = value; } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return Box(transform, Vector3.zero, Vector3.one * 0.5f); } }
		public Vector3 ClosestPoint(Vector3 p) { return bounds.ClosestPoint(p); }
		public Vector3 ClosestPointOnBounds(Vector3 p) { return bounds.ClosestPoint(p); }
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Physics.Hit(this, ray, maxDistance, 0f, out hit); }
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

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		public bool convex;
		public override Bounds bounds { get { return sharedMesh != null ? Box(transform, sharedMesh.bounds.center, sharedMesh.bounds.extents) : base.bounds; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f, skinWidth = 0.08f, minMoveDistance = 0.001f;
		public bool detectCollisions = true, enableOverlapRecovery = true;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		public override Bounds bounds { get { return Capsule(transform, center, radius, height, 1); } }
		public bool SimpleMove(Vector3 speed) { Move((speed + Physics.gravity * Time.deltaTime) * Time.deltaTime); return isGrounded; }
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			float oldBottom = bounds.min.y;
			transform.position = start + motion;
			Bounds b = bounds;
			bool grounded = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || c.isTrigger || c.transform.IsChildOf(transform.root)) continue;
				Bounds o = c.bounds;
				if (o.max.x < b.min.x || o.min.x > b.max.x || o.max.z < b.min.z || o.min.z > b.max.z) continue;
				float top = o.max.y;
				if (top > oldBottom + stepOffset + skinWidth || b.min.y > top + skinWidth) continue;
				if (motion.y <= 0f && b.min.y < top) { transform.position += new Vector3(0f, top - b.min.y, 0f); b = bounds; }
				grounded = true;
			}
			isGrounded = grounded && motion.y <= 0f;
			velocity = Time.deltaTime > 0f ? (transform.position - start) / Time.deltaTime : Vector3.zero;
			collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
			return collisionFlags;
		}
	}

	public class Rigidbody : Component
	{
		Vector3 accel, dv, angAccel, dw;
		Vector3? movePos;
		Quaternion? moveRot;
		bool sleeping;
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f, sleepThreshold = 0.005f;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		public bool freezeRotation { get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; } set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			sleeping = false;
			float m = Math.Max(mass, 1e-6f);
			switch (mode) { case ForceMode.Force: accel += f / m; break; case ForceMode.Acceleration: accel += f; break; case ForceMode.Impulse: dv += f / m; break; default: dv += f; break; }
		}
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(f), mode); }
		public void AddForceAtPosition(Vector3 f, Vector3 pos, ForceMode mode = ForceMode.Force) { AddForce(f, mode); }
		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force)
		{
			sleeping = false;
			float m = Math.Max(mass, 1e-6f);
			switch (mode) { case ForceMode.Force: angAccel += t / m; break; case ForceMode.Acceleration: angAccel += t; break; case ForceMode.Impulse: dw += t / m; break; default: dw += t; break; }
		}
		public void AddRelativeTorque(Vector3 t, ForceMode mode = ForceMode.Force) { AddTorque(transform.TransformDirection(t), mode); }
		public void AddExplosionForce(float force, Vector3 pos, float radius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 from = pos - Vector3.up * upwardsModifier, d = worldCenterOfMass - from;
			float dist = d.magnitude;
			if (radius > 0f && dist > radius) return;
			float k = radius > 0f ? 1f - dist / radius : 1f;
			AddForce((dist > 1e-5f ? d / dist : Vector3.up) * force * k, mode);
		}
		public void MovePosition(Vector3 p) { movePos = p; }
		public void MoveRotation(Quaternion r) { moveRot = r; }
		public void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
		public Vector3 GetPointVelocity(Vector3 p) { return velocity + Vector3.Cross(angularVelocity, p - worldCenterOfMass); }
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
		public Rigidbody connectedBody;
		public Vector3 anchor, connectedAnchor, axis = Vector3.right;
		public float breakForce = Mathf.Infinity, breakTorque = Mathf.Infinity;
		public bool enableCollision, enablePreprocessing = true;
	}

	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis = Vector3.up;
		public bool enableProjection;
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = -5, AllLayers = -1;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public static bool queriesHitTriggers = true;
		public static float bounceThreshold = 2f, sleepThreshold = 0.005f, defaultContactOffset = 0.01f;
		static readonly HashSet<long> ignored = new HashSet<long>();
		static readonly bool[,] layerIgnore = new bool[32, 32];
		class Contact { public Collider a, b; public bool trigger; }
		static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

		static Physics()
		{
			Engine.OnReset += () => { contacts = new Dictionary<long, Contact>(); ignored.Clear(); Array.Clear(layerIgnore, 0, layerIgnore.Length); gravity = new Vector3(0f, -9.81f, 0f); queriesHitTriggers = true; };
		}
		static long Key(Object a, Object b) { int x = a.GetInstanceID(), y = b.GetInstanceID(); return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x; }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { if (ignore) ignored.Add(Key(a, b)); else ignored.Remove(Key(a, b)); }
		public static bool GetIgnoreCollision(Collider a, Collider b) { return ignored.Contains(Key(a, b)); }
		public static void IgnoreLayerCollision(int l1, int l2, bool ignore = true) { layerIgnore[l1, l2] = layerIgnore[l2, l1] = ignore; }
		public static bool GetIgnoreLayerCollision(int l1, int l2) { return layerIgnore[l1, l2]; }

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
			if (!trigger)
			{
				Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
				Bounds bs = self.bounds;
				Vector3 p = other.ClosestPoint(bs.center), n = bs.center - p;
				n = n.sqrMagnitude > 1e-10f ? n.normalized : Vector3.up;
				arg = new Collision
				{
					collider = other,
					relativeVelocity = (ro != null ? ro.velocity : Vector3.zero) - (rs != null ? rs.velocity : Vector3.zero),
					contacts = new[] { new ContactPoint { point = p, normal = n, thisCollider = self, otherCollider = other } }
				};
			}
			GameObject g = self.gameObject;
			Rigidbody rb = self.attachedRigidbody;
			g.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != g) rb.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
		}

		internal static bool Hit(Collider c, Ray ray, float maxDistance, float inflate, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Bounds b = c.bounds;
			if (inflate > 0f) b.Expand(inflate * 2f);
			Vector3 o = ray.origin, d = ray.direction, mn = b.min, mx = b.max;
			if (b.Contains(o)) return false;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = 0; float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < mn[i] || o[i] > mx[i]) return false; continue; }
				float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = d[i] > 0f ? -1f : 1f; }
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			if (tmin < 0f || tmin > maxDistance) return false;
			Vector3 n = Vector3.zero; n[axis] = sign;
			hit = new RaycastHit { point = ray.GetPoint(tmin), normal = n, distance = tmin, collider = c };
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
			r.Sort((x, y) => x.distance.CompareTo(y.distance));
			return r;
		}
		static bool First(List<RaycastHit> l, out RaycastHit hit) { hit = l.Count > 0 ? l[0] : new RaycastHit(); return l.Count > 0; }

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Cast(new Ray(origin, direction), 0f, maxDistance, layerMask, q).Count > 0; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return First(Cast(new Ray(origin, direction), 0f, maxDistance, layerMask, q), out hitInfo); }
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Cast(ray, 0f, maxDistance, layerMask, q).Count > 0; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return First(Cast(ray, 0f, maxDistance, layerMask, q), out hitInfo); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Cast(ray, 0f, maxDistance, layerMask, q).ToArray(); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Cast(new Ray(origin, direction), 0f, maxDistance, layerMask, q).ToArray(); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ RaycastHit h; return Linecast(start, end, out h, layerMask, q); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask, q); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return First(Cast(new Ray(origin, direction), radius, maxDistance, layerMask, q), out hitInfo); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return First(Cast(ray, radius, maxDistance, layerMask, q), out hitInfo); }
		public static bool SphereCast(Ray ray, float radius, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Cast(ray, radius, maxDistance, layerMask, q).Count > 0; }
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{ return Cast(ray, radius, maxDistance, layerMask, q).ToArray(); }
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
		public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) { return OverlapSphere(position, radius, layerMask, q).Length > 0; }
		public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default(Quaternion), int layerMask = AllLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
		{
			if (orientation.x == 0f && orientation.y == 0f && orientation.z == 0f && orientation.w == 0f) orientation = Quaternion.identity;
			Vector3 a = orientation * new Vector3(halfExtents.x, 0, 0), b = orientation * new Vector3(0, halfExtents.y, 0), c = orientation * new Vector3(0, 0, halfExtents.z);
			Bounds box = new Bounds(center, 2f * new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z)));
			List<Collider> r = new List<Collider>();
			foreach (Collider col in Live()) if (Pass(col, layerMask, q) && col.bounds.Intersects(box)) r.Add(col);
			return r.ToArray();
		}
		public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default(Quaternion), int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal) { return OverlapBox(center, halfExtents, orientation, layerMask, q).Length > 0; }
	}
}
