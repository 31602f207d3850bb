/// <summary>
/// Zero-argument loader that refers clojure.core into the current namespace and then requires
/// clojure.spec, its gen namespace and three big-two spec namespaces. It aliases them as s, gen,
/// utils, valid and generators. All of this runs between a push of an empty binding frame and its
/// pop in finally.
/// </summary>
public class RequireLoader : clojure.lang.AFunction {
    internal static clojure.lang.Var Refer;
    internal static clojure.lang.Var Require;
    static RequireLoader() {
        Refer = clojure.lang.RT.var("clojure.core", "refer");
        Require = clojure.lang.RT.var("clojure.core", "require");
    }
    public RequireLoader() {
    }
    public override object invoke() {
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)Refer.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // require skips namespaces already recorded as loaded and adds each :as alias to the
            // current namespace. Its result is returned to the caller.
            return ((clojure.lang.IFn)Require.getRawRoot()).invoke(
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.spec.alpha"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "s")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.spec.gen.alpha"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "gen")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "norsavel.big-two.specs.utils"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "utils")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "norsavel.big-two.specs.validation"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "valid")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "norsavel.big-two.specs.generators"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "generators")));
        } finally {
            // Runs even when refer or require throws, which keeps the thread's binding stack
            // balanced.
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
