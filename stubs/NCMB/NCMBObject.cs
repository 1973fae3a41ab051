// Stand-in for NCMB's NCMBObject, NCMBException and NCMBCallback: a field map saved to and fetched from the local file store.
using System;
using System.Collections.Generic;
using NCMB.Internal;

namespace NCMB
{
    public delegate void NCMBCallback(NCMBException error);

    public class NCMBException : Exception
    {
        public NCMBException(string errorCode, string message) : base(message) { ErrorCode = errorCode; }
        public string ErrorCode { get; set; }
    }

    public class NCMBObject
    {
        internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public NCMBObject(string className) { ClassName = className; }

        public string ClassName { get; private set; }
        public string ObjectId { get; set; }
        public DateTime? CreateDate { get; internal set; }
        public DateTime? UpdateDate { get; internal set; }

        public object this[string key]
        {
            get { return fields[key]; }
            set { fields[key] = value; }
        }

        public void Add(string key, object value) { fields.Add(key, value); }

        /// <summary>
        /// The save finishes before this method returns, so ObjectId and both dates are already set
        /// and only the callback waits for a later frame; with NCMB's server they are set only when
        /// the response arrives.
        /// </summary>
        public void SaveAsync(NCMBCallback callback = null) { NCMBStore.Do(SaveNow, callback); }

        public void FetchAsync(NCMBCallback callback = null)
        {
            NCMBStore.Do(() =>
            {
                var d = string.IsNullOrEmpty(ObjectId) ? null : NCMBStore.Read(ClassName, ObjectId);
                if (d == null) throw NotFound();
                Load(d);
            }, callback);
        }

        public void DeleteAsync(NCMBCallback callback = null)
        {
            NCMBStore.Do(() =>
            {
                if (string.IsNullOrEmpty(ObjectId) || !NCMBStore.Delete(ClassName, ObjectId)) throw NotFound();
            }, callback);
        }

        // A new object gets an id; one with an id updates that stored record (its other fields are kept).
        internal void SaveNow()
        {
            DateTime now = NCMBStore.Stamp();
            Dictionary<string, object> data;
            if (string.IsNullOrEmpty(ObjectId))
            {
                ObjectId = NCMBStore.NewId();
                data = new Dictionary<string, object>();
                data["createDate"] = now;
            }
            else if ((data = NCMBStore.Read(ClassName, ObjectId)) == null) throw NotFound();
            foreach (var kv in fields) data[kv.Key] = kv.Value;
            data["objectId"] = ObjectId;
            data["updateDate"] = now;
            NCMBStore.Write(ClassName, ObjectId, data);
            CreateDate = data["createDate"] as DateTime?;
            UpdateDate = now;
        }

        internal void Load(Dictionary<string, object> d)
        {
            fields.Clear();
            foreach (var kv in d)
            {
                if (kv.Key == "objectId") ObjectId = kv.Value as string;
                else if (kv.Key == "createDate") CreateDate = kv.Value as DateTime?;
                else if (kv.Key == "updateDate") UpdateDate = kv.Value as DateTime?;
                else fields[kv.Key] = kv.Value;
            }
        }

        NCMBException NotFound() { return new NCMBException("E404001", "No data available: " + ClassName + "/" + ObjectId); }
    }
}
