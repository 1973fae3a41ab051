// Stand-in for UnityEngine's JsonUtility (public and [SerializeField] fields, on System.Text.Json).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			var ms = new MemoryStream();
			using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				WriteObject(w, obj, obj.GetType(), 0);
			return Encoding.UTF8.GetString(ms.ToArray());
		}
		/// <summary>
		/// Unity also offers FromJsonOverwrite to fill an existing object; this stub has no such
		/// method.
		/// </summary>
		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			// Any type is created here, even one derived from MonoBehaviour or ScriptableObject,
			// whereas Unity's FromJson throws an ArgumentException because it cannot deserialize
			// into new instances of such types.
			var o = New(type);
			using (var doc = JsonDocument.Parse(json)) ReadObject(doc.RootElement, o);
			return o;
		}

		static object New(Type t)
		{
			if (t.IsValueType) return Activator.CreateInstance(t);
			try { return Activator.CreateInstance(t, true); } catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
		}
		static bool Stop(Type k) { return k == null || k == typeof(object) || k == typeof(Object) || k == typeof(Component) || k == typeof(Behaviour) || k == typeof(MonoBehaviour) || k == typeof(ValueType); }
		static FieldInfo[] Fields(Type t)
		{
			if (cache.TryGetValue(t, out var r)) return r;
			var chain = new List<Type>();
			for (var k = t; !Stop(k); k = k.BaseType) chain.Insert(0, k);
			var l = new List<FieldInfo>();
			foreach (var k in chain)
				foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Supported(f.FieldType, 0)) l.Add(f);
			return cache[t] = l.ToArray();
		}
		static Type Element(Type t)
		{
			if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}
		static bool Supported(Type t, int depth)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			var e = Element(t);
			if (e != null) return depth == 0 && Supported(e, 1);
			if (t.IsValueType && t.Namespace == "UnityEngine") return true;
			return !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericTypeDefinition && t.IsDefined(typeof(SerializableAttribute), false)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static void WriteObject(Utf8JsonWriter w, object o, Type t, int depth)
		{
			w.WriteStartObject();
			if (o != null && depth < 10)
				foreach (var f in Fields(t)) { w.WritePropertyName(f.Name); WriteValue(w, f.GetValue(o), f.FieldType, depth + 1); }
			w.WriteEndObject();
		}
		static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
		{
			if (t == typeof(string)) { w.WriteStringValue((string)v ?? ""); return; }
			if (t == typeof(bool)) { w.WriteBooleanValue((bool)v); return; }
			if (t.IsEnum) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
			if (t == typeof(float)) { float f = (float)v; if (float.IsNaN(f) || float.IsInfinity(f)) f = 0f; w.WriteNumberValue(f); return; }
			if (t == typeof(double)) { double d = (double)v; if (double.IsNaN(d) || double.IsInfinity(d)) d = 0; w.WriteNumberValue(d); return; }
			if (t == typeof(ulong)) { w.WriteNumberValue((ulong)v); return; }
			if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
			if (typeof(Object).IsAssignableFrom(t)) { w.WriteStartObject(); w.WriteNumber("instanceID", v is Object u && u ? u.GetInstanceID() : 0); w.WriteEndObject(); return; }
			var e = Element(t);
			if (e != null)
			{
				w.WriteStartArray();
				if (v != null) foreach (var x in (IEnumerable)v) WriteValue(w, x, e, depth);
				w.WriteEndArray();
				return;
			}
			if (v == null && depth < 10) v = New(t);
			WriteObject(w, v, t, depth);
		}

		static void ReadObject(JsonElement el, object o)
		{
			if (el.ValueKind != JsonValueKind.Object) return;
			foreach (var f in Fields(o.GetType()))
			{
				if (!el.TryGetProperty(f.Name, out var p)) continue;
				try { f.SetValue(o, ReadValue(p, f.FieldType, f.GetValue(o))); }
				catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException || ex is OverflowException || ex is ArgumentException) { }
			}
		}
		static object ReadValue(JsonElement p, Type t, object current)
		{
			if (t == typeof(string)) return p.ValueKind == JsonValueKind.String ? p.GetString() : p.ValueKind == JsonValueKind.Null ? null : p.GetRawText();
			if (t == typeof(bool)) return p.ValueKind == JsonValueKind.True || (p.ValueKind == JsonValueKind.Number && p.GetDouble() != 0);
			if (t.IsEnum) return p.ValueKind == JsonValueKind.String ? Enum.Parse(t, p.GetString()) : Enum.ToObject(t, p.GetInt64());
			if (t.IsPrimitive)
			{
				if (t == typeof(float)) return (float)p.GetDouble();
				if (t == typeof(double)) return p.GetDouble();
				if (t == typeof(ulong)) return p.GetUInt64();
				return Convert.ChangeType(p.TryGetInt64(out var n) ? n : (long)p.GetDouble(), t);
			}
			if (typeof(Object).IsAssignableFrom(t)) return current;
			var e = Element(t);
			if (e != null)
			{
				var items = new List<object>();
				if (p.ValueKind == JsonValueKind.Array) foreach (var x in p.EnumerateArray()) items.Add(ReadValue(x, e, null));
				if (t.IsArray) { var a = Array.CreateInstance(e, items.Count); for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i); return a; }
				var l = (IList)Activator.CreateInstance(t);
				foreach (var x in items) l.Add(x);
				return l;
			}
			var o = New(t);
			ReadObject(p, o);
			return o;
		}
	}
}
