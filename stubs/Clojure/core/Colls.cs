// Stands in for clojure.core's collection functions (assoc, conj, merge, update-in, into, select-keys, transients, ...) and imap-cons of records.
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static void Colls()
        {
            Def("nth", 2, 3, a => a.Length == 2 ? RT.nth(a[0], Int(a[1])) : RT.nth(a[0], Int(a[1]), a[2]));
            Def("get", 2, 3, a => a.Length == 2 ? RT.get(a[0], a[1]) : RT.get(a[0], a[1], a[2]));
            Def("count", 1, 1, a => RT.count(a[0]));
            Def("assoc", 3, -1, a =>
            {
                object m = a[0];
                for (int i = 1; i + 1 < a.Length; i += 2) m = RT.assoc(m, a[i], a[i + 1]);
                if (a.Length % 2 == 0) throw new ArgumentException("assoc expects even number of arguments after map/vector, found odd number");
                return m;
            });
            Def("dissoc", 1, -1, a => a.Skip(1).Aggregate(a[0], (m, k) => RT.dissoc(m, k)));
            Def("conj", 0, -1, a => a.Length == 0 ? PersistentVector.EMPTY : a.Skip(1).Aggregate(a[0], (c, x) => RT.conj((IPersistentCollection)c, x)));
            Def("disj", 1, -1, a => a.Skip(1).Aggregate(a[0], (s, k) => s == null ? null : ((IPersistentSet)s).disjoin(k)));
            Def("merge", 0, -1, a => a.Any(T) ? a.Skip(1).Aggregate(a[0], (m, x) => x == null ? m : RT.conj((IPersistentCollection)(m ?? PersistentArrayMap.EMPTY), x)) : null);
            Def("merge-with", 1, -1, a => a.Skip(1).Any(T) ? a.Skip(1).Where(T).Aggregate((m, x) => Each(x).Aggregate(m, (mm, e) =>
            {
                object k = ((IMapEntry)e).key(), v = ((IMapEntry)e).val();
                return RT.assoc(mm, k, RT.contains(mm, k) ? Ifn(a[0]).invoke(RT.get(mm, k), v) : v);
            })) : null);
            Def("update", 3, -1, a => RT.assoc(a[0], a[1], Apply(Ifn(a[2]), RT.get(a[0], a[1]), a, 3)));
            Def("get-in", 2, 3, a =>
            {
                object m = a[0];
                foreach (object k in Each(a[1]))
                {
                    if (a.Length == 2) { m = RT.get(m, k); continue; }
                    m = RT.get(m, k, NotFound);
                    if (m == NotFound) return a[2];
                }
                return m;
            });
            Def("assoc-in", 3, 3, a => AssocIn(a[0], ToList(a[1]), 0, old => a[2]));
            Def("update-in", 3, -1, a => AssocIn(a[0], ToList(a[1]), 0, old => Apply(Ifn(a[2]), old, a, 3)));
            Def("contains?", 2, 2, a => B(RT.contains(a[0], a[1])));
            Def("find", 2, 2, a => RT.find(a[0], a[1]));
            // The result starts from an empty array map and carries no metadata over, while
            // clojure.core's select-keys gives it the source map's metadata.
            Def("select-keys", 2, 2, a => Each(a[1]).Aggregate((IPersistentMap)PersistentArrayMap.EMPTY, (m, k) => { IMapEntry e = (IMapEntry)RT.find(a[0], k); return e == null ? m : m.assoc(k, e.val()); }));
            Def("keys", 1, 1, a => RT.keys(a[0]));
            Def("vals", 1, 1, a => RT.vals(a[0]));
            Def("key", 1, 1, a => ((IMapEntry)a[0]).key());
            Def("val", 1, 1, a => ((IMapEntry)a[0]).val());
            Def("zipmap", 2, 2, a => Each(a[0]).Zip(Each(a[1]), (k, v) => new[] { k, v }).Aggregate((IPersistentMap)PersistentArrayMap.EMPTY, (m, kv) => m.assoc(kv[0], kv[1])));
            // At most two arguments are accepted, so the transducer form (into to xform from)
            // fails the arity check, while clojure.core's into accepts it.
            Def("into", 0, 2, a => a.Length == 0 ? PersistentVector.EMPTY : a.Length == 1 ? a[0] : Into(a[0], a[1]));
            Def("vec", 1, 1, a => a[0] is IPersistentVector && !(a[0] is IMapEntry) ? ((IObj)a[0]).withMeta(null) : Vec(ToList(a[0])));
            Def("set", 1, 1, a => a[0] is IPersistentSet s ? ((IObj)s).withMeta(null) : PersistentHashSet.create(RT.seq(a[0])));
            Def("vector", 0, -1, a => Vec(a));
            Def("list", 0, -1, a => RT.list(a));
            Def("hash-set", 0, -1, a => PersistentHashSet.create(a));
            Def("hash-map", 0, -1, a => PersistentHashMap.create(a));
            Def("sorted-map", 0, -1, a => PersistentTreeMap.create(RT.seq(a)));
            Def("sorted-set-by", 1, -1, a => PersistentTreeSet.create(new Comparer(Comparison(a[0])), Rest(a, 1)));
            Def("peek", 1, 1, a => a[0] == null ? null : ((IPersistentStack)a[0]).peek());
            Def("pop", 1, 1, a => a[0] == null ? null : ((IPersistentStack)a[0]).pop());
            Def("subvec", 2, 3, a =>
            {
                IPersistentVector v = (IPersistentVector)a[0];
                int start = Int(a[1]), end = a.Length == 3 ? Int(a[2]) : v.count();
                if (start < 0 || end < start || end > v.count()) throw new ArgumentOutOfRangeException("end");
                return Vec(Enumerable.Range(start, end - start).Select(i => v.nth(i)).ToList());
            });
            Def("meta", 1, 1, a => RT.meta(a[0]));
            Def("with-meta", 2, 2, a => ((IObj)a[0]).withMeta((IPersistentMap)a[1]));
            Def("vary-meta", 2, -1, a => ((IObj)a[0]).withMeta((IPersistentMap)Apply(Ifn(a[1]), RT.meta(a[0]), a, 2)));
            Def("max-key", 2, -1, a => a.Skip(1).Aggregate((x, y) => Numbers.gte(Ifn(a[0]).invoke(y), Ifn(a[0]).invoke(x)) ? y : x));
            Def("min-key", 2, -1, a => a.Skip(1).Aggregate((x, y) => Numbers.lte(Ifn(a[0]).invoke(y), Ifn(a[0]).invoke(x)) ? y : x));
            Def("aget", 2, 2, a => ((System.Array)a[0]).GetValue(Int(a[1])));
            Def("aset", 3, 3, a => { System.Array arr = (System.Array)a[0]; arr.SetValue(Convert.ChangeType(a[2], arr.GetType().GetElementType()), Int(a[1])); return a[2]; });
            Def("transient", 1, 1, a => ((IEditableCollection)a[0]).asTransient());
            Def("persistent!", 1, 1, a => ((ITransientCollection)a[0]).persistent());
            Def("conj!", 1, 2, a => a.Length == 1 ? a[0] : ((ITransientCollection)a[0]).conj(a[1]));
            Def("assoc!", 3, -1, a =>
            {
                ITransientAssociative t = (ITransientAssociative)a[0];
                for (int i = 1; i + 1 < a.Length; i += 2) t = t.assoc(a[i], a[i + 1]);
                return t;
            });
            Def("imap-cons", 2, 2, a =>
            {
                IPersistentMap m = (IPersistentMap)a[0];
                if (a[1] is IMapEntry e) return m.assoc(e.key(), e.val());
                if (a[1] is IPersistentVector v) return m.assoc(v.nth(0), v.nth(1));
                foreach (object x in Each(a[1])) m = m.assoc(((IMapEntry)x).key(), ((IMapEntry)x).val());
                return m;
            });
        }

        static readonly object NotFound = new object();

        /// <summary>(apply f x (drop from a)): f on x and the args from a[from] on.</summary>
        static object Apply(IFn f, object x, object[] a, int from)
        {
            object[] args = new object[a.Length - from + 1];
            args[0] = x;
            System.Array.Copy(a, from, args, 1, a.Length - from);
            return Call(f, args);
        }

        static object AssocIn(object m, List<object> ks, int i, Func<object, object> f)
        {
            // An empty key path throws here from ks[0], while clojure.core's assoc-in and
            // update-in treat it as a single nil key.
            object k = ks[i];
            object v = i == ks.Count - 1 ? f(RT.get(m, k)) : AssocIn(RT.get(m, k), ks, i + 1, f);
            return RT.assoc(m, k, v);
        }

        static object Into(object to, object from)
        {
            if (to is IEditableCollection ed && RT.count(to) == 0 && !(to is IRecord))
            {
                ITransientCollection t = ed.asTransient();
                foreach (object x in Each(from)) t = t.conj(x);
                return ((IObj)t.persistent()).withMeta(RT.meta(to));
            }
            return Each(from).Aggregate(to, (c, x) => RT.conj((IPersistentCollection)c, x));
        }

        sealed class Comparer : System.Collections.IComparer
        {
            readonly Comparison<object> c;
            public Comparer(Comparison<object> c) { this.c = c; }
            public int Compare(object x, object y) { return c(x, y); }
        }
    }
}
