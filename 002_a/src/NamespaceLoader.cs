/*
 * Sets up the current namespace: it refers clojure.core, then requires clojure.string as string,
 * zalnotia.fun-map referring fnk and fun-map, nornerio.integrated-client.utils as u, and
 * norsavel.poker-utils.card referring ->PokerCard. It returns the value of the require call.
 */
using Magic;
using clojure.lang;

// Non User Code

public class NamespaceLoader : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;

    static NamespaceLoader() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }

    public NamespaceLoader() {
    }

    public override object invoke() {
        // The push must always be matched by the pop in finally, which removes this frame whether
        // refer and require return normally or throw.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((IFn) ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // Each vector is one libspec; loading norsavel.poker-utils.card here also gives its
            // ->PokerCard var the root that CardIndexConverter later invokes.
            return ((IFn) RequireVar.getRawRoot()).invoke(
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.string"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "string")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "zalnotia.fun-map"), clojure.lang.Keyword.intern(null, "refer"), clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "fnk"), clojure.lang.Symbol.intern(null, "fun-map"))),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.utils"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "u")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "norsavel.poker-utils.card"), clojure.lang.Keyword.intern(null, "refer"), clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "->PokerCard"))));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only a zero-argument call is reported as supported.
    /// </summary>
    public override bool HasArity(int args) {
        if (args != 0) {
            return false;
        }

        return true;
    }
}
