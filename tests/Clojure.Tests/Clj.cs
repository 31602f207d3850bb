using clojure.lang;

namespace Clojure.Tests
{
    /// <summary>Reads and calls vars the way the compiled parts do.</summary>
    static class Clj
    {
        public static IFn Fn(string ns, string name) { return (IFn)RT.var(ns, name).getRawRoot(); }
        public static object Core(string name, params object[] args) { return Fn("clojure.core", name).applyTo(RT.seq(args)); }
        public static object Read(string edn) { return Fn("clojure.edn", "read-string").invoke(edn); }
        public static Keyword K(string name) { return Keyword.intern(null, name); }

        /// <summary>Registers the namespace's part as Clj.Boot will and loads it through clojure.core/require.</summary>
        public static void Require(string ns, string part, string bootstrap)
        {
            RT.registerLib(ns, part, bootstrap);
            Core("require", Symbol.intern(null, ns));
        }
    }
}
