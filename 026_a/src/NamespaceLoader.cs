/*
 * Sets up the namespace's references. It refers clojure.core, then requires
 * norsavel.poker-utils.card, nornerio.eqw.core and nornerio.eqw.utils under the aliases card, core
 * and utils, and returns whatever require returns.
 */
using Magic;
public class NamespaceLoader : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static NamespaceLoader () {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public NamespaceLoader () {
    }
    public override object invoke () {
        // Pushes an empty thread-binding frame so the refer and require calls run inside a frame
        // of their own. The finally block pops it even when loading throws, which keeps pushes and
        // pops balanced.
        clojure.lang.Var.pushThreadBindings (clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot ()).invoke (clojure.lang.Symbol.intern (null, "clojure.core"));
            // Each vector is a require spec of the form [namespace :as alias], so the aliases are
            // added to whichever namespace is current during the call.
            return ((clojure.lang.IFn)RequireVar.getRawRoot ()).invoke (clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "norsavel.poker-utils.card"), clojure.lang.Keyword.intern (null, "as"), clojure.lang.Symbol.intern (null, "card")), clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "nornerio.eqw.core"), clojure.lang.Keyword.intern (null, "as"), clojure.lang.Symbol.intern (null, "core")), clojure.lang.RT.vector (clojure.lang.Symbol.intern (null, "nornerio.eqw.utils"), clojure.lang.Keyword.intern (null, "as"), clojure.lang.Symbol.intern (null, "utils")));
        } finally {
            clojure.lang.Var.popThreadBindings ();
        }
    }
    /// <summary>
    /// Accepts only zero arguments.
    /// </summary>
    public override bool HasArity (int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
