// Stand-in for NCMB's server connection: keeps objects as JSON files in a local folder and runs callbacks on later frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace NCMB.Internal
{
    public static class NCMBStore
    {
        // The store folder: env NCMB_STORE_DIR, else <Engine.DataPath>/ncmb. Read on every access.
        public static string Dir
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("NCMB_STORE_DIR");
                return string.IsNullOrEmpty(d) ? Path.Combine(Engine.DataPath, "ncmb") : d;
            }
        }

        static readonly List<Action> queue = new List<Action>();
        static NCMBCallbackRunner runner;
        static DateTime lastStamp;
        static bool hooked;

        /// <summary>
        /// The work runs at once on the calling thread and only the callback is queued for a later
        /// frame, unlike NCMB's SDK, whose work waits on a server request.
        /// </summary>
        internal static void Do(Action work, NCMBCallback callback)
        {
            NCMBException error = null;
            try { work(); }
            catch (NCMBException e) { error = e; }
            catch (IOException e) { error = new NCMBException("E500001", e.Message); }
            catch (UnauthorizedAccessException e) { error = new NCMBException("E500001", e.Message); }
            if (callback != null) Later(() => callback(error));
        }

        static void Later(Action a)
        {
            if (!hooked) { hooked = true; Engine.OnReset += Clear; }
            if (runner == null)
            {
                var go = new GameObject("NCMBCallbackRunner");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<NCMBCallbackRunner>();
            }
            queue.Add(a);
        }

        static void Clear() { queue.Clear(); runner = null; NCMBUser.CurrentUser = null; }

        internal static void RunQueued()
        {
            for (int n = queue.Count; n > 0 && queue.Count > 0; n--)
            {
                Action a = queue[0];
                queue.RemoveAt(0);
                a();
            }
        }

        internal static DateTime Stamp()
        {
            DateTime now = DateTime.UtcNow;
            lastStamp = now > lastStamp ? now : lastStamp.AddTicks(1);
            return lastStamp;
        }

        internal static string NewId() { return Guid.NewGuid().ToString("N").Substring(0, 16); }

        static string Safe(string name)
        {
            string n = Path.GetFileName(name ?? "");
            if (n.Length == 0 || n == "." || n == "..") throw new NCMBException("E400001", "Invalid name: " + name);
            return n;
        }

        static string ObjPath(string cls, string id) { return Path.Combine(Dir, Safe(cls), Safe(id) + ".json"); }

        static void WriteAtomic(string path, byte[] bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string tmp = path + "." + NewId() + ".tmp";
            File.WriteAllBytes(tmp, bytes);
            File.Move(tmp, path, true);
        }

        internal static Dictionary<string, object> Read(string cls, string id)
        {
            string p = ObjPath(cls, id);
            return File.Exists(p) ? Parse(File.ReadAllText(p)) : null;
        }

        internal static IEnumerable<Dictionary<string, object>> All(string cls)
        {
            string dir = Path.Combine(Dir, Safe(cls));
            if (!Directory.Exists(dir)) return new List<Dictionary<string, object>>();
            return Directory.GetFiles(dir, "*.json").Select(f => Parse(File.ReadAllText(f))).ToList();
        }

        internal static void Write(string cls, string id, Dictionary<string, object> data) { WriteAtomic(ObjPath(cls, id), Encoding.UTF8.GetBytes(ToJson(data))); }

        internal static bool Delete(string cls, string id)
        {
            string p = ObjPath(cls, id);
            if (!File.Exists(p)) return false;
            File.Delete(p);
            return true;
        }

        internal static void WriteFile(string name, byte[] data) { WriteAtomic(Path.Combine(Dir, "files", Safe(name)), data); }

        internal static byte[] ReadFile(string name)
        {
            string p = Path.Combine(Dir, "files", Safe(name));
            if (!File.Exists(p)) throw new NCMBException("E404001", "No such file: " + name);
            return File.ReadAllBytes(p);
        }

        internal static NCMBObject Make(string cls) { return cls == "user" ? new NCMBUser() : new NCMBObject(cls); }

        internal static object Get(NCMBObject o, string key)
        {
            switch (key)
            {
                case "objectId": return o.ObjectId;
                case "createDate": return o.CreateDate;
                case "updateDate": return o.UpdateDate;
            }
            object v;
            return o.fields.TryGetValue(key, out v) ? v : null;
        }

        static bool IsNum(object v) { return v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint || v is long || v is ulong || v is float || v is double || v is decimal; }

        internal static bool Same(object a, object b)
        {
            if (IsNum(a) && IsNum(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
            return Equals(a, b);
        }

        internal static readonly IComparer<object> Order = Comparer<object>.Create(Compare);

        static int Compare(object a, object b)
        {
            if (a == null || b == null) return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            if (IsNum(a) && IsNum(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.CompareOrdinal(a.GetType().Name, b.GetType().Name);
        }

        static string ToJson(Dictionary<string, object> d)
        {
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true })) WriteValue(w, d);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        static void WriteValue(Utf8JsonWriter w, object v)
        {
            if (v == null) w.WriteNullValue();
            else if (v is string) w.WriteStringValue((string)v);
            else if (v is bool) w.WriteBooleanValue((bool)v);
            else if (v is DateTime)
            {
                w.WriteStartObject();
                w.WriteString("__type", "Date");
                w.WriteString("iso", ((DateTime)v).ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
                w.WriteEndObject();
            }
            else if (v is float || v is double || v is decimal) w.WriteNumberValue(Convert.ToDouble(v));
            else if (IsNum(v)) w.WriteNumberValue(Convert.ToInt64(v));
            else if (v is IDictionary)
            {
                w.WriteStartObject();
                foreach (DictionaryEntry e in (IDictionary)v) { w.WritePropertyName(Convert.ToString(e.Key)); WriteValue(w, e.Value); }
                w.WriteEndObject();
            }
            else if (v is IEnumerable)
            {
                w.WriteStartArray();
                foreach (object x in (IEnumerable)v) WriteValue(w, x);
                w.WriteEndArray();
            }
            else w.WriteStringValue(v.ToString());
        }

        static Dictionary<string, object> Parse(string json)
        {
            using (var doc = JsonDocument.Parse(json)) return ReadValue(doc.RootElement) as Dictionary<string, object>;
        }

        static object ReadValue(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Array: return e.EnumerateArray().Select(ReadValue).ToList();
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = ReadValue(p.Value);
                    if (d.Count == 2 && "Date".Equals(d.GetValueOrDefault("__type")) && d.GetValueOrDefault("iso") is string)
                        return DateTime.Parse((string)d["iso"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                    return d;
                default: return null;
            }
        }
    }

    internal sealed class NCMBCallbackRunner : MonoBehaviour
    {
        void Update() { NCMBStore.RunQueued(); }
    }
}
