// Stands in for clojure.string, clojure.set, clojure.walk and clojure.math.combinatorics, as far as the parts call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static void Strings()
        {
            // Only the string and separator are taken, unlike clojure.string/split, which also has
            // a limit arity. A plain string separator is split on literally here, where Clojure
            // expects a regex. Trailing empty strings are dropped, as Java's Pattern.split does.
            Def("split", 2, 2, a =>
            {
                string s = (string)a[0];
                List<string> parts = (a[1] is Regex re ? re.Split(s) : s.Split(new[] { (string)a[1] }, StringSplitOptions.None)).ToList();
                while (parts.Count > 1 && parts[parts.Count - 1] == "") parts.RemoveAt(parts.Count - 1);
                return Vec(parts.Cast<object>().ToList());
            });
            Def("replace", 3, 3, a =>
            {
                string s = (string)a[0];
                if (a[1] is Regex re)
                    return a[2] is string rep ? re.Replace(s, rep) : re.Replace(s, m => Str(Ifn(a[2]).invoke(m.Groups.Count == 1 ? (object)m.Value : Vec(m.Groups.Cast<Group>().Select(g => (object)g.Value).ToList()))));
                return s.Replace(Str(a[1]), Str(a[2]));
            });
            Def("starts-with?", 2, 2, a => B(((string)a[0]).StartsWith((string)a[1], StringComparison.Ordinal)));
            Def("includes?", 2, 2, a => B(((string)a[0]).Contains(Str(a[1]))));
            Def("lower-case", 1, 1, a => ((string)a[0]).ToLowerInvariant());
            Def("join", 1, 2, a => string.Join(a.Length == 2 ? Str(a[0]) : "", Each(a[a.Length - 1]).Select(Str)));
        }

        static void Sets()
        {
            Def("union", 0, -1, a => a.Length == 0 ? PersistentHashSet.EMPTY : a.Aggregate((s, t) =>
            {
                object big = RT.count(s) < RT.count(t) ? t : s;
                return Each(big == s ? t : s).Aggregate(big, (r, x) => RT.conj((IPersistentCollection)r, x));
            }));
            Def("intersection", 1, -1, a => a.Skip(1).Aggregate(a[0], (s, t) => Each(s).Where(x => !((IPersistentSet)t).contains(x)).Aggregate(s, (r, x) => ((IPersistentSet)r).disjoin(x))));
            Def("difference", 1, -1, a => a.Skip(1).Aggregate(a[0], (s, t) => Each(t).Aggregate(s, (r, x) => ((IPersistentSet)r).disjoin(x))));
            Def("subset?", 2, 2, a => B(RT.count(a[0]) <= RT.count(a[1]) && Each(a[0]).All(x => ((IPersistentSet)a[1]).contains(x))));
        }

        static void Walk()
        {
            Def("postwalk", 2, 2, a => PostWalk(Ifn(a[0]), a[1]));
            Def("prewalk", 2, 2, a => PreWalk(Ifn(a[0]), a[1]));
        }

        static object PostWalk(IFn f, object form) { return f.invoke(WalkInner(x => PostWalk(f, x), form)); }
        static object PreWalk(IFn f, object form) { return WalkInner(x => PreWalk(f, x), f.invoke(form)); }

        /// <summary>form of the same kind, with inner applied to each of its elements (a map entry's key and value).</summary>
        static object WalkInner(Func<object, object> inner, object form)
        {
            switch (form)
            {
                case IPersistentList _: return ((IObj)PersistentList.create(Each(form).Select(inner).ToList())).withMeta(RT.meta(form));
                case IMapEntry e: return MapEntry.create(inner(e.key()), inner(e.val()));
                case ISeq _: return Lazy(Each(form).Select(inner).ToList());
                case IRecord _: return Each(form).Select(inner).Aggregate(form, (r, x) => RT.conj((IPersistentCollection)r, x));
                case IPersistentCollection c: return Each(form).Select(inner).Aggregate((object)c.empty(), (r, x) => RT.conj((IPersistentCollection)r, x));
                default: return form;
            }
        }

        static void Combinatorics()
        {
            Def("combinations", 2, 2, a => Lazy(Combinations(ToList(a[0]), Int(a[1]))));
            Def("cartesian-product", 0, -1, a => Lazy(Product(a.Select(ToList).ToList(), 0)));
        }

        /// <summary>The distinct ways of taking t items (equal items counted once per pick), in the order of the items.</summary>
        static IEnumerable<object> Combinations(List<object> items, int t)
        {
            List<object> kinds = Distinct(items).ToList();
            int[] counts = kinds.Select(k => items.Count(x => Util.equiv(x, k))).ToArray();
            return Pick(kinds, counts, 0, t).Select(c => (object)PersistentList.create(c));
        }

        static IEnumerable<List<object>> Pick(List<object> kinds, int[] counts, int from, int t)
        {
            if (t == 0) { yield return new List<object>(); yield break; }
            for (int k = from; k < kinds.Count; k++)
                for (int n = Math.Min(counts[k], t); n >= 1; n--)
                    foreach (List<object> rest in Pick(kinds, counts, k + 1, t - n))
                    {
                        List<object> c = Enumerable.Repeat(kinds[k], n).ToList();
                        c.AddRange(rest);
                        yield return c;
                    }
        }

        static IEnumerable<object> Product(List<List<object>> seqs, int i)
        {
            if (i == seqs.Count) { yield return PersistentList.EMPTY; yield break; }
            foreach (object x in seqs[i])
                foreach (object rest in Product(seqs, i + 1))
                    yield return RT.cons(x, rest);
        }
    }
}
