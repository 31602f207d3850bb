// Stands in for the clojure.* library namespaces the parts call (clojure.core and the rest): the fn shape their vars are bound to,
// shared seq helpers, and RT.InstallLibrary, which binds every var root and marks the library namespaces loaded.
using System;
using System.Collections.Generic;
using clojure.lang;

namespace clojure.lang
{
    public static partial class RT
    {
        static partial void InstallLibrary() { clojure.core.Lib.Install(); }
    }
}

namespace clojure.core
{
    /// <summary>A library fn: one body over the argument array, taking min..max args (max -1: any number).</summary>
    sealed class Fn : RestFn
    {
        readonly string name;
        readonly int min, max;
        readonly Func<object[], object> body;

        public Fn(string name, int min, int max, Func<object[], object> body) { this.name = name; this.min = min; this.max = max; this.body = body; }
        public override bool HasArity(int n) { return n >= min && (max < 0 || n <= max); }
        public override object doInvoke(object args) { return Run(RT.toArray(args)); }
        public override object invoke() { return Run(new object[0]); }
        public override object invoke(object arg1) { return Run(new[] { arg1 }); }
        public override object invoke(object arg1, object arg2) { return Run(new[] { arg1, arg2 }); }
        public override object invoke(object arg1, object arg2, object arg3) { return Run(new[] { arg1, arg2, arg3 }); }
        object Run(object[] a)
        {
            if (!HasArity(a.Length)) throw new ArityException(a.Length, name);
            return body(a);
        }
        public override string ToString() { return "#fn " + name; }
    }

    static partial class Lib
    {
        internal static readonly Keyword Default = Keyword.intern(null, "default");

        /// <summary>The library namespaces that need no part: require finds them loaded.</summary>
        static readonly string[] LibNamespaces = { "clojure.core", "clojure.string", "clojure.set", "clojure.walk", "clojure.edn", "clojure.data.json",
            "clojure.core.protocols", "clojure.math.combinatorics", "clojure.spec.alpha", "clojure.spec.gen.alpha", "clojure.test.check.generators" };

        static string ns = "clojure.core";

        internal static void Install()
        {
            ns = "clojure.core";
            Seqs();
            Colls();
            Nums();
            Preds();
            Fns();
            State();
            Loading();
            Printing();
            ns = "clojure.edn"; Edn();
            ns = "clojure.data.json"; Json();
            ns = "clojure.string"; Strings();
            ns = "clojure.set"; Sets();
            ns = "clojure.walk"; Walk();
            ns = "clojure.math.combinatorics"; Combinatorics();
            ns = "clojure.core.protocols";
            // Only a value implementing Datafiable is changed here, and anything else comes back
            // as given. A datafy fn placed in the value's metadata is ignored, unlike Clojure,
            // where this protocol can be extended through metadata.
            Def("datafy", 1, 1, a => a[0] is clojure.core.protocols.Datafiable d ? d.datafy() : a[0]);
            ns = "clojure.spec.alpha"; Spec();
            ns = "clojure.spec.gen.alpha"; SpecGen();
            ns = "clojure.test.check.generators"; Generators();
            Ref libs = (Ref)RT.LoadedLibsVar.deref();
            LockingTransaction.runInTransaction(new Fn("install", 0, 0, a =>
            {
                foreach (string n in LibNamespaces) libs.set(((IPersistentCollection)libs.deref()).cons(Symbol.intern(null, n)));
                return null;
            }));
        }

        /// <summary>Binds the root of var name in the namespace being installed.</summary>
        static void Def(string name, int min, int max, Func<object[], object> body) { RT.var(ns, name).bindRoot(new Fn(name, min, max, body)); }
        static void Bind(string name, object root) { RT.var(ns, name).bindRoot(root); }

        internal static IFn F(string name, int min, int max, Func<object[], object> body) { return new Fn(name, min, max, body); }
        internal static bool T(object x) { return x is bool b ? b : x != null; }
        internal static object B(bool b) { return b ? RT.T : RT.F; }
        internal static IFn Ifn(object f) { return (IFn)f; }
        internal static int Int(object n) { return Util.ConvertToInt(n); }

        internal static IEnumerable<object> Each(object coll)
        {
            for (ISeq s = RT.seq(coll); s != null; s = s.next()) yield return s.first();
        }

        /// <summary>A lazy seq over an iterator: each step is taken once, when that part of the seq is first asked for.</summary>
        internal static ISeq Lazy(IEnumerable<object> items) { return Lazy(items.GetEnumerator()); }
        static ISeq Lazy(IEnumerator<object> e) { return new LazySeq(new Fn("lazy", 0, 0, a => e.MoveNext() ? new Cons(e.Current, Lazy(e)) : null)); }

        internal static ISeq Rest(object[] a, int from)
        {
            if (a.Length <= from) return null;
            object[] r = new object[a.Length - from];
            System.Array.Copy(a, from, r, 0, r.Length);
            return ArraySeq.create(r);
        }

        internal static object Call(IFn f, object[] a)
        {
            switch (a.Length)
            {
                case 0: return f.invoke();
                case 1: return f.invoke(a[0]);
                case 2: return f.invoke(a[0], a[1]);
                case 3: return f.invoke(a[0], a[1], a[2]);
                default: return f.applyTo(ArraySeq.create(a));
            }
        }

        internal static List<object> ToList(object coll) { return new List<object>(Each(coll)); }
        internal static APersistentVector Vec(IList<object> items) { object[] a = new object[items.Count]; items.CopyTo(a, 0); return LazilyPersistentVector.createOwning(a); }
    }
}
