/*
 * A zero-argument function that refers clojure.core and requires
 * nornerio.data-sync.effect.protocol under the alias p, inside its own thread-binding frame.
 */
using clojure.lang;

public class RequireLibs : clojure.lang.AFunction {
    static RequireLibs() { }
    public RequireLibs() {
    }
    public override bool HasArity(int @as) {
        if ((@as != 0))
            return false;
        return true;

    }
    public override object invoke() {
        // The empty frame pushed here is popped in finally, so it is removed even when refer or
        // require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "nornerio.data-sync.effect.protocol"), Keyword.intern(null, "as"), Symbol.intern(null, "p")));
        } finally {
            Var.popThreadBindings();
        }
    }
    internal static readonly Var ReferVar = RT.var("clojure.core", "refer");
    internal static readonly Var RequireVar = RT.var("clojure.core", "require");
}
