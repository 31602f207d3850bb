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

        /// <summary>Loads the namespace as the program does: Clj.Boot registers every part, Clj.Require requires it.</summary>
        public static void Require(string ns)
        {
            Nornerio.ClojureTool.Clj.Boot(Nornerio.ClojureTool.Clj.Mode._JIT);
            Nornerio.ClojureTool.Clj.Require(ns);
        }
    }
}
