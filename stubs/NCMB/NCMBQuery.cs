// Stand-in for NCMB's NCMBQuery: filters, orders and limits the objects kept in the local file store.
using System;
using System.Collections.Generic;
using System.Linq;
using NCMB.Internal;

namespace NCMB
{
    public delegate void NCMBQueryCallback<T>(List<T> objects, NCMBException error);

    public class NCMBQuery<T> where T : NCMBObject
    {
        readonly string className;
        readonly List<Func<NCMBObject, bool>> conditions = new List<Func<NCMBObject, bool>>();
        string orderKey;

        public NCMBQuery(string className) { this.className = className; }

        public int Limit { get; set; } = 100;

        public NCMBQuery<T> WhereEqualTo(string key, object value)
        {
            conditions.Add(o => NCMBStore.Same(NCMBStore.Get(o, key), value));
            return this;
        }

        public NCMBQuery<T> WhereNotEqualTo(string key, object value)
        {
            conditions.Add(o => !NCMBStore.Same(NCMBStore.Get(o, key), value));
            return this;
        }

        public NCMBQuery<T> OrderByDescending(string key)
        {
            orderKey = key;
            return this;
        }

        public void FindAsync(NCMBQueryCallback<T> callback)
        {
            List<T> found = null;
            NCMBStore.Do(() =>
            {
                var all = NCMBStore.All(className).Select(d => { var o = NCMBStore.Make(className); o.Load(d); return o; })
                    .Where(o => conditions.All(c => c(o))).OrderBy(o => o.CreateDate);
                var sorted = orderKey == null ? all : all.OrderByDescending(o => NCMBStore.Get(o, orderKey), NCMBStore.Order);
                found = sorted.Take(Math.Max(0, Limit)).Cast<T>().ToList();
            }, e => { if (callback != null) callback(found, e); });
        }
    }
}
