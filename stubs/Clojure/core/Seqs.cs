// Stands in for clojure.core's seq functions (map, filter, reduce, sort-by, range, partition, ...) and the chunked-seq helpers of for/doseq.
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static readonly Random rnd = new Random();

        static void Seqs()
        {
            Def("seq", 1, 1, a => RT.seq(a[0]));
            Def("seq?", 1, 1, a => B(a[0] is ISeq));
            Def("first", 1, 1, a => RT.first(a[0]));
            Def("second", 1, 1, a => RT.second(a[0]));
            Def("ffirst", 1, 1, a => RT.first(RT.first(a[0])));
            Def("next", 1, 1, a => RT.next(a[0]));
            Def("rest", 1, 1, a => RT.more(a[0]));
            Def("last", 1, 1, a => { object r = null; foreach (object x in Each(a[0])) r = x; return r; });
            Def("butlast", 1, 1, a => { List<object> l = ToList(a[0]); return l.Count <= 1 ? null : RT.seq(l.Take(l.Count - 1).ToArray()); });
            Def("cons", 2, 2, a => RT.cons(a[0], a[1]));
            Def("list*", 1, -1, a =>
            {
                object s = RT.seq(a[a.Length - 1]);
                for (int i = a.Length - 2; i >= 0; i--) s = RT.cons(a[i], s);
                return s;
            });
            Def("concat", 0, -1, a => Lazy(a.SelectMany(Each)));
            Def("map", 2, -1, a => Lazy(MapSeq(Ifn(a[0]), a, 1)));
            Def("mapv", 2, -1, a => Vec(MapSeq(Ifn(a[0]), a, 1).ToList()));
            Def("mapcat", 2, -1, a => Lazy(MapSeq(Ifn(a[0]), a, 1).SelectMany(Each)));
            Def("map-indexed", 2, 2, a => Lazy(Each(a[1]).Select((x, i) => Ifn(a[0]).invoke((long)i, x))));
            Def("keep", 2, 2, a => Lazy(Each(a[1]).Select(x => Ifn(a[0]).invoke(x)).Where(x => x != null)));
            Def("keep-indexed", 2, 2, a => Lazy(Each(a[1]).Select((x, i) => Ifn(a[0]).invoke((long)i, x)).Where(x => x != null)));
            Def("filter", 2, 2, a => Lazy(Each(a[1]).Where(x => T(Ifn(a[0]).invoke(x)))));
            Def("remove", 2, 2, a => Lazy(Each(a[1]).Where(x => !T(Ifn(a[0]).invoke(x)))));
            Def("filterv", 2, 2, a => Vec(Each(a[1]).Where(x => T(Ifn(a[0]).invoke(x))).ToList()));
            Def("reduce", 2, 3, a => a.Length == 2 ? Reduce(Ifn(a[0]), RT.seq(a[1])) : Reduce(Ifn(a[0]), a[1], Each(a[2])));
            Def("reduce-kv", 3, 3, a =>
            {
                IFn f = Ifn(a[0]);
                object acc = a[1];
                if (a[2] is IPersistentVector v)
                {
                    for (int i = 0; i < v.count(); i++) { acc = f.invoke(acc, (long)i, v.nth(i)); if (acc is Reduced r) return r.deref(); }
                    return acc;
                }
                foreach (object e in Each(a[2])) { acc = f.invoke(acc, RT.nth(e, 0), RT.nth(e, 1)); if (acc is Reduced r) return r.deref(); }
                return acc;
            });
            Def("reduced", 1, 1, a => new Reduced(a[0]));
            Def("some", 2, 2, a => { foreach (object x in Each(a[1])) { object r = Ifn(a[0]).invoke(x); if (T(r)) return r; } return null; });
            Def("every?", 2, 2, a => B(Each(a[1]).All(x => T(Ifn(a[0]).invoke(x)))));
            Def("not-every?", 2, 2, a => B(!Each(a[1]).All(x => T(Ifn(a[0]).invoke(x)))));
            Def("not-any?", 2, 2, a => B(!Each(a[1]).Any(x => T(Ifn(a[0]).invoke(x)))));
            Def("empty?", 1, 1, a => B(RT.seq(a[0]) == null));
            Def("not-empty", 1, 1, a => RT.seq(a[0]) == null ? null : a[0]);
            Def("sort", 1, 2, a => SortBy(null, a.Length == 2 ? a[0] : null, a[a.Length - 1]));
            Def("sort-by", 2, 3, a => SortBy(Ifn(a[0]), a.Length == 3 ? a[1] : null, a[a.Length - 1]));
            Def("range", 0, 3, a => Lazy(Range(a)));
            Def("repeat", 1, 2, a => Lazy(a.Length == 1 ? Forever(a[0]) : Enumerable.Repeat(a[1], (int)Math.Max(0, Util.ConvertToLong(a[0])))));
            Def("iterate", 2, 2, a => Lazy(Iterate(Ifn(a[0]), a[1])));
            Def("cycle", 1, 1, a => Lazy(Cycle(a[0])));
            Def("take", 2, 2, a => Lazy(Each(a[1]).Take(Int(a[0]))));
            Def("drop", 2, 2, a => Lazy(Each(a[1]).Skip(Int(a[0]))));
            Def("take-while", 2, 2, a => Lazy(Each(a[1]).TakeWhile(x => T(Ifn(a[0]).invoke(x)))));
            Def("drop-while", 2, 2, a => Lazy(Each(a[1]).SkipWhile(x => T(Ifn(a[0]).invoke(x)))));
            Def("take-last", 2, 2, a => { List<object> l = ToList(a[1]); int n = Math.Min(Int(a[0]), l.Count); return n <= 0 ? null : RT.seq(l.Skip(l.Count - n).ToArray()); });
            Def("drop-last", 1, 2, a => { int n = a.Length == 1 ? 1 : Int(a[0]); List<object> l = ToList(a[a.Length - 1]); return Lazy(l.Take(Math.Max(0, l.Count - n))); });
            Def("split-at", 2, 2, a => RT.vector(Lazy(Each(a[1]).Take(Int(a[0]))), Lazy(Each(a[1]).Skip(Int(a[0])))));
            Def("split-with", 2, 2, a => RT.vector(Lazy(Each(a[1]).TakeWhile(x => T(Ifn(a[0]).invoke(x)))), Lazy(Each(a[1]).SkipWhile(x => T(Ifn(a[0]).invoke(x))))));
            Def("reverse", 1, 1, a => { List<object> l = ToList(a[0]); l.Reverse(); return l.Count == 0 ? (object)PersistentList.EMPTY : PersistentList.create(l); });
            Def("distinct", 1, 1, a => Lazy(Distinct(a[0])));
            Def("distinct?", 1, -1, a => B(Distinct(a).Count() == a.Length));
            Def("shuffle", 1, 1, a => { List<object> l = ToList(a[0]); lock (rnd) for (int i = l.Count - 1; i > 0; i--) { int j = rnd.Next(i + 1); object t = l[i]; l[i] = l[j]; l[j] = t; } return Vec(l); });
            Def("rand-nth", 1, 1, a => { int n = RT.count(a[0]); int i; lock (rnd) i = rnd.Next(n); return RT.nth(a[0], i); });
            Def("rand-int", 1, 1, a => { lock (rnd) return (long)(rnd.NextDouble() * Numbers.toDouble(a[0])); });
            Def("doall", 1, 1, a => { for (ISeq s = RT.seq(a[0]); s != null; s = s.next()) { } return a[0]; });
            Def("frequencies", 1, 1, a => Each(a[0]).Aggregate((IPersistentMap)PersistentArrayMap.EMPTY, (m, x) => m.assoc(x, Numbers.inc(RT.get(m, x, 0L)))));
            Def("group-by", 2, 2, a => Each(a[1]).Aggregate((IPersistentMap)PersistentArrayMap.EMPTY, (m, x) => { object k = Ifn(a[0]).invoke(x); return m.assoc(k, RT.conj((IPersistentCollection)RT.get(m, k, PersistentVector.EMPTY), x)); }));
            Def("partition", 2, 4, a => Lazy(Partition(Int(a[0]), a.Length > 2 ? Int(a[1]) : Int(a[0]), a.Length == 4 ? a[2] : null, a.Length == 4, a[a.Length - 1], false)));
            Def("partition-all", 2, 3, a => Lazy(Partition(Int(a[0]), a.Length == 3 ? Int(a[1]) : Int(a[0]), null, false, a[a.Length - 1], true)));
            Def("interpose", 2, 2, a => Lazy(Each(a[1]).SelectMany((x, i) => i == 0 ? new[] { x } : new[] { a[0], x })));
            // Each walks any seqable argument, so a map, set or string passed here gives its
            // elements. Clojure's flatten gives an empty seq for an argument that is not
            // sequential.
            Def("flatten", 1, 1, a => Lazy(Flatten(a[0])));

            Def("chunked-seq?", 1, 1, a => B(a[0] is IChunkedSeq));
            Def("chunk-first", 1, 1, a => ((IChunkedSeq)a[0]).chunkedFirst());
            Def("chunk-rest", 1, 1, a => ((IChunkedSeq)a[0]).chunkedMore());
            Def("chunk-buffer", 1, 1, a => new ChunkBuffer(Int(a[0])));
            Def("chunk-append", 2, 2, a => { ((ChunkBuffer)a[0]).add(a[1]); return null; });
            Def("chunk", 1, 1, a => ((ChunkBuffer)a[0]).chunk());
            Def("chunk-cons", 2, 2, a => ((IChunk)a[0]).count() == 0 ? RT.seq(a[1]) : new ChunkedCons((IChunk)a[0], RT.seq(a[1])));
        }

        /// <summary>f over the colls from a[from] on, in step, as long as the shortest.</summary>
        static IEnumerable<object> MapSeq(IFn f, object[] a, int from)
        {
            if (a.Length - from == 1)
            {
                foreach (object x in Each(a[from])) yield return f.invoke(x);
                yield break;
            }
            ISeq[] ss = new ISeq[a.Length - from];
            for (int i = 0; i < ss.Length; i++) ss[i] = RT.seq(a[from + i]);
            while (ss.All(s => s != null))
            {
                yield return Call(f, ss.Select(s => s.first()).ToArray());
                for (int i = 0; i < ss.Length; i++) ss[i] = ss[i].next();
            }
        }

        internal static object Reduce(IFn f, ISeq s)
        {
            if (s == null) return f.invoke();
            return Reduce(f, s.first(), Each(s.next()));
        }

        internal static object Reduce(IFn f, object acc, IEnumerable<object> items)
        {
            foreach (object x in items)
            {
                acc = f.invoke(acc, x);
                if (acc is Reduced r) return r.deref();
            }
            return acc;
        }

        /// <summary>A comparison from a comparator fn (a boolean "less than" or a number), or compare when null.</summary>
        internal static Comparison<object> Comparison(object comp)
        {
            if (comp == null) return Util.compare;
            if (comp is IComparer<object> c) return c.Compare;
            if (comp is System.Collections.IComparer ic) return ic.Compare;
            IFn f = Ifn(comp);
            return (x, y) =>
            {
                object o = f.invoke(x, y);
                if (o is bool b) return b ? -1 : T(f.invoke(y, x)) ? 1 : 0;
                return Int(o);
            };
        }

        /// <summary>A stable sort of coll by (keyfn x), giving a seq (the empty list when coll is empty).</summary>
        static object SortBy(IFn keyfn, object comp, object coll)
        {
            List<object> l = ToList(coll);
            if (l.Count == 0) return PersistentList.EMPTY;
            Comparison<object> c = Comparison(comp);
            object[] keys = l.Select(x => keyfn == null ? x : keyfn.invoke(x)).ToArray();
            int[] idx = Enumerable.Range(0, l.Count).ToArray();
            System.Array.Sort(idx, (i, j) => { int r = c(keys[i], keys[j]); return r != 0 ? r : i.CompareTo(j); });
            return ArraySeq.create(idx.Select(i => l[i]).ToArray());
        }

        static IEnumerable<object> Range(object[] a)
        {
            if (a.Length == 0)
            {
                for (long i = 0; ; i++) yield return i;
            }
            object start = a.Length == 1 ? 0L : a[0], end = a.Length == 1 ? a[0] : a[1], step = a.Length == 3 ? a[2] : 1L;
            bool up = Numbers.isPos(step);
            if (Numbers.isZero(step)) for (; ; ) yield return start;
            for (object x = Numbers.num(start); up ? Numbers.lt(x, end) : Numbers.gt(x, end); x = Numbers.add(x, step)) yield return x;
        }

        static IEnumerable<object> Forever(object x) { for (; ; ) yield return x; }
        static IEnumerable<object> Iterate(IFn f, object x) { for (; ; x = f.invoke(x)) yield return x; }

        static IEnumerable<object> Cycle(object coll)
        {
            if (RT.seq(coll) == null) yield break;
            for (; ; ) foreach (object x in Each(coll)) yield return x;
        }

        static IEnumerable<object> Distinct(object coll)
        {
            HashSet<object> seen = new HashSet<object>(EquivComparer.Instance);
            foreach (object x in Each(coll)) if (seen.Add(x)) yield return x;
        }

        /// <summary>Groups of n items, each starting step items after the last; a short last group is kept when all or padded.</summary>
        static IEnumerable<object> Partition(int n, int step, object pad, bool padded, object coll, bool all)
        {
            for (ISeq s = RT.seq(coll); s != null; )
            {
                List<object> g = Each(s).Take(n).ToList();
                if (g.Count < n)
                {
                    if (padded) g.AddRange(Each(pad).Take(n - g.Count));
                    if (g.Count < n && !all && !padded) yield break;
                    yield return g.Count == 0 ? null : ArraySeq.create(g.ToArray());
                    yield break;
                }
                yield return ArraySeq.create(g.ToArray());
                for (int i = 0; i < step && s != null; i++) s = s.next();
            }
        }

        static IEnumerable<object> Flatten(object x)
        {
            foreach (object e in Each(x))
                if (e is Sequential) foreach (object y in Flatten(e)) yield return y;
                else yield return e;
        }
    }
}
