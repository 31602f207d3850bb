// Stands in for clojure.test.check.generators and clojure.spec.gen.alpha as the parts call them: generators are the Generator
// record of part 129_generators, whose :gen is a fn of a System.Random and a size giving one value (no shrinking).
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;

namespace clojure.core
{
    static partial class Lib
    {
        static readonly Keyword GenKey = Keyword.intern(null, "gen");
        static Type genType;

        /// <summary>The compiled (defrecord Generator [gen]) of part 129_generators, found when first needed.</summary>
        static Type GenType()
        {
            return genType ?? (genType = Type.GetType("clojure.test.check.generators.Generator, 129_generators", false));
        }

        static object MakeGen(Func<Random, long, object> g)
        {
            Type t = GenType();
            if (t == null) throw new InvalidOperationException("Generators need the Generator record of part 129_generators");
            return Activator.CreateInstance(t, F("gen", 2, 2, a => g((Random)a[0], Util.ConvertToLong(a[1]))));
        }

        static object Run(object gen, Random r, long size) { return Ifn(((ILookup)gen).valAt(GenKey)).invoke(r, size); }

        static long Choose(Random r, long lo, long hi) { return lo + (long)(r.NextDouble() * ((double)hi - lo + 1)); }

        static void Generators()
        {
            Def("generator?", 1, 1, a => B(a[0] != null && GenType() != null && GenType().IsInstanceOfType(a[0])));
            Def("return", 1, 1, a => MakeGen((r, n) => a[0]));
            Def("bind", 2, 2, a => MakeGen((r, n) => Run(Ifn(a[1]).invoke(Run(a[0], r, n)), r, n)));
        }

        static void SpecGen()
        {
            Def("return", 1, 1, a => MakeGen((r, n) => a[0]));
            Def("fmap", 2, 2, a => MakeGen((r, n) => Ifn(a[0]).invoke(Run(a[1], r, n))));
            Def("choose", 2, 2, a => MakeGen((r, n) => Choose(r, Util.ConvertToLong(a[0]), Util.ConvertToLong(a[1]))));
            Def("boolean", 0, 0, a => MakeGen((r, n) => B(r.Next(2) == 1)));
            // An empty collection fails only when a value is drawn, with .NET's index error,
            // unlike test.check, whose elements asserts a non-empty collection when the generator
            // is made.
            Def("elements", 1, 1, a => { List<object> l = ToList(a[0]); return MakeGen((r, n) => l[r.Next(l.Count)]); });
            // The arguments are not checked to be generators here, unlike test.check's tuple,
            // which asserts they are when the generator is made.
            Def("tuple", 0, -1, a => MakeGen((r, n) => Vec(a.Select(g => Run(g, r, n)).ToList())));
            Def("large-integer*", 1, 1, a => MakeGen((r, n) =>
            {
                long bound = 1L << (int)Math.Min(Math.Max(n, 1), 62);
                object lo = RT.get(a[0], Keyword.intern(null, "min")), hi = RT.get(a[0], Keyword.intern(null, "max"));
                return Choose(r, lo == null ? -bound : Util.ConvertToLong(lo), hi == null ? bound : Util.ConvertToLong(hi));
            }));
            Def("vector-distinct", 1, 2, a => MakeGen((r, n) =>
            {
                object o = a.Length == 2 ? a[1] : null, exact = RT.get(o, Keyword.intern(null, "num-elements"));
                long min = exact != null ? Util.ConvertToLong(exact) : Util.ConvertToLong(RT.get(o, Keyword.intern(null, "min-elements"), 0L));
                long max = exact != null ? min : Util.ConvertToLong(RT.get(o, Keyword.intern(null, "max-elements"), Math.Max(min, n)));
                long tries = Util.ConvertToLong(RT.get(o, Keyword.intern(null, "max-tries"), 10L));
                long count = Choose(r, min, max);
                List<object> items = new List<object>();
                HashSet<object> seen = new HashSet<object>(EquivComparer.Instance);
                for (long miss = 0; items.Count < count; )
                {
                    object x = Run(a[0], r, n);
                    if (seen.Add(x)) { items.Add(x); miss = 0; }
                    else if (++miss > tries) throw new ExceptionInfo("Couldn't generate enough distinct elements!", (IPersistentMap)RT.map(Keyword.intern(null, "gen"), a[0], Keyword.intern(null, "max-tries"), tries));
                }
                return Vec(items);
            }));
            // No seed can be given here; each call draws from a new, unseeded Random.
            Def("generate", 1, 2, a => Run(a[0], new Random(), a.Length == 2 ? Util.ConvertToLong(a[1]) : 30L));
        }
    }
}
