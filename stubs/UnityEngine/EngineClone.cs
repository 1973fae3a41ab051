// Stand-in for Unity's Instantiate: copies a GameObject hierarchy and its components' fields, remapping references into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly object Shared = new object();

		public static Object Clone(Object original, Transform parent, bool stays, bool setPose, Vector3 pos, Quaternion rot)
		{
			if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? (original as Component)?.go;
			if ((object)src == null)
			{
				var o = original.CloneRaw();
				o.objName = original.objName + "(Clone)";
				return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			Engine.BeginBuild((object)parent != null ? parent.go.sceneData : SceneManager.active);
			try
			{
				var root = CloneGo(src, null, map, pairs);
				root.objName = src.objName + "(Clone)";
				foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
				if ((object)parent != null) root.tr.SetParent(parent, stays);
				if (setPose) { root.tr.position = pos; root.tr.rotation = rot; }
				return original is GameObject ? root : (Object)map[original];
			}
			finally { Engine.EndBuild(); }
		}

		static GameObject CloneGo(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var g = new GameObject(src.objName, false, src.tr is RectTransform ? new[] { typeof(RectTransform) } : null);
			g.active = src.active; g.tag = src.tag; g.layer = src.layer; g.isStatic = src.isStatic; g.hideFlags = src.hideFlags;
			g.tr.lp = src.tr.lp; g.tr.lr = src.tr.lr; g.tr.ls = src.tr.ls;
			if (src.tr is RectTransform) pairs.Add(new KeyValuePair<Component, Component>(src.tr, g.tr));
			map[src] = g; map[src.tr] = g.tr;
			if ((object)parent != null) { g.tr.par = parent; parent.kids.Add(g.tr); }
			foreach (var c in src.comps)
			{
				if (c is Transform || c.destroyed) continue;
				var d = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour b) ((Behaviour)d).on = b.on;
				d.hideFlags = c.hideFlags;
				g.Attach(d);
				map[c] = d;
				pairs.Add(new KeyValuePair<Component, Component>(c, d));
			}
			foreach (var k in src.tr.kids) CloneGo(k.go, g.tr, map, pairs);
			return g;
		}

		static bool EngineBase(Type k) { return k == typeof(Object) || k == typeof(Component) || k == typeof(Behaviour) || k == typeof(MonoBehaviour) || k == typeof(Transform) || k == typeof(object); }

		/// <summary>
		/// Every non-readonly instance field without [NonSerialized] is collected, private ones
		/// included, so this stub copies private fields that lack [SerializeField] into the clone;
		/// Unity's Instantiate copies only serialized fields and leaves the others at their initial
		/// values.
		/// </summary>
		static FieldInfo[] Fields(Type t)
		{
			if (fieldCache.TryGetValue(t, out var r)) return r;
			var l = new List<FieldInfo>();
			for (var k = t; k != null && !EngineBase(k); k = k.BaseType)
				foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) l.Add(f);
			return fieldCache[t] = l.ToArray();
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			bool comp = src is Component;
			foreach (var f in Fields(src.GetType()))
			{
				if (comp && typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
				var v = Remap(f.GetValue(src), map);
				if (ReferenceEquals(v, Shared)) { if (f.GetValue(dst) != null) continue; v = f.GetValue(src); }
				f.SetValue(dst, v);
			}
		}

		static bool PlainSerializable(Type t)
		{
			return t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string) return v;
			if (v is Object uo) return map.TryGetValue(uo, out var m) ? m : uo;
			var t = v.GetType();
			if (t.IsValueType) return v;
			if (map.TryGetValue(v, out var done)) return done;
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				var a = (Array)v;
				var r = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = r;
				for (int i = 0; i < a.Length; i++) { var x = Remap(a.GetValue(i), map); r.SetValue(ReferenceEquals(x, Shared) ? a.GetValue(i) : x, i); }
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)v;
				var r = (IList)Activator.CreateInstance(t, l.Count);
				map[v] = r;
				foreach (var e in l) { var x = Remap(e, map); r.Add(ReferenceEquals(x, Shared) ? e : x); }
				return r;
			}
			if (PlainSerializable(t))
			{
				object r;
				try { r = Activator.CreateInstance(t, true); } catch (MissingMethodException) { r = RuntimeHelpers.GetUninitializedObject(t); }
				map[v] = r;
				CopyFields(v, r, map);
				return r;
			}
			// Any other reference type, such as a Dictionary or a class without [Serializable],
			// yields this marker, and CopyFields keeps the clone's own value or, when that is
			// null, gives the clone the very same object as the source; Unity does not copy such
			// unserialized fields at all.
			return Shared;
		}
	}
}
