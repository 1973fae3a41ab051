// Stand-in for UnityEngine's Object, GameObject, Component and Behaviour: hierarchy, active state, lookups, messages, Instantiate/Destroy.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	/// <summary>
	/// Only these two members exist here, unlike Unity's HideFlags, which also defines the separate
	/// hide and don't-save flags that combine into HideAndDontSave.
	/// </summary>
	[Flags] public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		internal static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		internal string objName = "";

		public string name
		{
			get { var c = this as Component; return c != null && (object)c.go != null ? c.go.objName : objName; }
			set { var c = this as Component; if (c != null && (object)c.go != null) c.go.objName = value; else objName = value; }
		}
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = Dead(a), bn = Dead(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, true, false, default(Vector3), default(Quaternion)); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		internal Object CloneRaw() { var o = (Object)MemberwiseClone(); o.id = ++lastId; o.destroyed = false; return o; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (Dead(obj)) return;
			if (t > 0f) Engine.delayedDestroy.Add(new KeyValuePair<Object, double>(obj, Time.tD + t));
			else Engine.destroyQueue.Add(obj);
		}
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.go;
			if (Dead(go)) return;
			var root = go.tr.root.gameObject;
			root.SetTree(SceneManager.DdolScene, root.prefab);
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { var l = Find(type, true); return l.Count > 0 ? l[0] : null; }
		public static T[] FindObjectsOfType<T>() where T : Object { var l = Find(typeof(T), false); var r = new T[l.Count]; for (int i = 0; i < r.Length; i++) r[i] = (T)l[i]; return r; }
		static List<Object> Find(Type type, bool first)
		{
			var r = new List<Object>();
			foreach (var g in Engine.objects)
			{
				if (g.destroyed || g.prefab || !g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) { r.Add(g); if (first) return r; }
				foreach (var c in g.comps) if (!c.destroyed && type.IsInstanceOfType(c)) { r.Add(c); if (first) return r; }
			}
			return r;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool active = true, prefab, deferred;
		internal SceneData sceneData;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object", false, null) { }
		public GameObject(string name) : this(name, false, null) { }
		/// <summary>
		/// Unity makes the name-plus-component-types constructor public with a params array; here
		/// it is internal, so scripts can only use the two constructors above.
		/// </summary>
		internal GameObject(string name, bool isPrefab, Type[] types)
		{
			objName = name;
			prefab = isPrefab;
			bool rect = types != null && Array.IndexOf(types, typeof(RectTransform)) >= 0;
			tr = rect ? new RectTransform() : new Transform();
			tr.go = this;
			tr.msgs = TypeMessages.Of(tr.GetType());
			comps.Add(tr);
			Engine.Created(this);
			if (types != null) foreach (var t in types) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && ((object)tr.par == null || tr.par.go.activeInHierarchy); } }
		public bool isStatic { get; set; }
		/// <summary>
		/// Any int is stored here, while Unity logs an error and keeps the old layer when the value
		/// is outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here and null becomes "Untagged", whereas Unity throws when the
		/// tag is not defined in its tag manager.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
		public bool CompareTag(string t) { return tagName == t; }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			RefreshTree();
		}
		internal void RefreshTree()
		{
			foreach (var c in comps.ToArray()) c.Refresh();
			foreach (var k in tr.kids.ToArray()) if (k.go.active) k.go.RefreshTree();
		}
		internal void SetTree(SceneData s, bool isPrefab)
		{
			sceneData = s; prefab = isPrefab;
			foreach (var k in tr.kids) k.go.SetTree(s, isPrefab);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) return ReplaceTransform();
			if (type == typeof(Transform)) return tr;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (t != null && (object)GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!deferred) c.Refresh();
			return c;
		}
		internal void Attach(Component c)
		{
			c.go = this;
			comps.Add(c);
			Engine.Register(c);
		}
		Component ReplaceTransform()
		{
			if (tr is RectTransform) return tr;
			var rt = new RectTransform { go = this, lp = tr.lp, lr = tr.lr, ls = tr.ls, par = tr.par, msgs = TypeMessages.Of(typeof(RectTransform)) };
			rt.kids.AddRange(tr.kids);
			foreach (var k in rt.kids) k.par = rt;
			if ((object)rt.par != null) rt.par.kids[rt.par.kids.IndexOf(tr)] = rt;
			tr.destroyed = true;
			comps[0] = rt; tr = rt;
			return rt;
		}

		public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.destroyed) return t; return default(T); }
		public Component GetComponent(Type type) { foreach (var c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c; return null; }
		public Component GetComponent(string type) { foreach (var c in comps) if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c; return null; }
		public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in comps) if (c is T t && !c.destroyed) l.Add(t); return l.ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { var l = new List<Component>(); Collect(typeof(T), includeInactive, true, l); return l.Count > 0 ? (T)(object)l[0] : default(T); }
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive) { var l = new List<Component>(); Collect(type, includeInactive, true, l); return l.Count > 0 ? l[0] : null; }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<Component>(); Collect(typeof(T), includeInactive, false, l); var r = new T[l.Count]; for (int i = 0; i < r.Length; i++) r[i] = (T)(object)l[i]; return r; }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { var l = new List<Component>(); Collect(type, includeInactive, false, l); return l.ToArray(); }
		bool Collect(Type type, bool inactive, bool first, List<Component> into)
		{
			if (!inactive && !activeInHierarchy) return false;
			foreach (var c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) { into.Add(c); if (first) return true; }
			foreach (var k in tr.kids) if (k.go.Collect(type, inactive, first, into) && first) return true;
			return false;
		}

		public T GetComponentInParent<T>() { var r = GetComponentsInParent(typeof(T), false, true); return r.Count > 0 ? (T)(object)r[0] : default(T); }
		List<Component> GetComponentsInParent(Type type, bool inactive, bool first)
		{
			var l = new List<Component>();
			for (var t = tr; (object)t != null; t = t.par)
			{
				if (!inactive && !t.go.activeInHierarchy) continue;
				foreach (var c in t.go.comps) if (!c.destroyed && type.IsInstanceOfType(c)) { l.Add(c); if (first) return l; }
			}
			return l;
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name[0] == '/';
			var parts = name.Trim('/').Split('/');
			foreach (var g in Engine.objects)
			{
				if (g.destroyed || g.prefab || g.objName != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
				var t = g.tr; bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.par; ok = (object)t != null && t.go.objName == parts[i]; }
				if (ok && rooted && (object)t.par != null) ok = false;
				if (ok) return g;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { var r = FindGameObjectsWithTag(tag); return r.Length > 0 ? r[0] : null; }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var l = new List<GameObject>();
			// An unknown tag simply matches nothing and gives an empty array, whereas Unity throws
			// for a tag that is not defined.
			foreach (var g in Engine.objects) if (!g.destroyed && !g.prefab && g.tagName == tag && g.activeInHierarchy) l.Add(g);
			return l.ToArray();
		}

		/// <summary>
		/// Unity also has SendMessage(name, value), BroadcastMessage without options or with a
		/// value, and BroadcastMessage on Component; this stub offers only the overloads below.
		/// </summary>
		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, SendMessageOptions.RequireReceiver, 0); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, options, 0); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, options, 0); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, options, 1); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, isOn, started;
		internal TypeMessages msgs;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return (object)go == null ? null : go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string tag) { return go.CompareTag(tag); }

		internal bool OnNow { get { return (object)go != null && !destroyed && !go.prefab && go.activeInHierarchy && (!(this is Behaviour b) || b.on); } }
		internal void Refresh()
		{
			if (destroyed || (object)go == null || go.prefab || go.deferred) return;
			bool act = go.activeInHierarchy;
			if (act && !awoken)
			{
				awoken = true;
				if (msgs.Awake != null) Engine.Call(this, msgs.Awake, null);
				if (destroyed) return;
			}
			bool on = OnNow;
			if (on == isOn) return;
			isOn = on;
			if (on)
			{
				if (msgs.OnEnable != null) Engine.Call(this, msgs.OnEnable, null);
				if (!started) Engine.pendingStart.Add(this);
			}
			else
			{
				if (msgs.OnDisable != null) Engine.Call(this, msgs.OnDisable, null);
				if (!act && this is MonoBehaviour mb) mb.StopAllCoroutines();
			}
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type, false); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled { get { return on; } set { if (on == value) return; on = value; Refresh(); } }
	}
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type)
		{
			var o = (ScriptableObject)Activator.CreateInstance(type, true);
			o.objName = "";
			foreach (var n in new[] { "Awake", "OnEnable" })
			{
				var m = TypeMessages.Named(type, n).m0;
				if (m != null) try { m.Invoke(o, System.Reflection.BindingFlags.DoNotWrapExceptions, null, null, null); } catch (Exception e) { Debug.LogException(e); }
			}
			return o;
		}
	}
}
