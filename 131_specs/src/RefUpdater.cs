/// <summary>
/// Adds the symbol norsavel.big-two.specs.registry to the set in the *loaded-libs* ref, reached by
/// dereferencing that var, so a later require treats the namespace as loaded.
/// </summary>
public class RefUpdater : clojure.lang.AFunction {
    internal static clojure.lang.Var Commute;
    internal static clojure.lang.Var Conj;
    internal static clojure.lang.Var Deref;
    static RefUpdater() {
        Commute = clojure.lang.RT.var("clojure.core", "commute");
        Conj = clojure.lang.RT.var("clojure.core", "conj");
        Deref = clojure.lang.RT.var("clojure.core", "deref");
    }
    public RefUpdater() {
    }
    public override object invoke() {
        // commute works only inside a running transaction, so this must be called within one.
        return ((clojure.lang.IFn)Commute.getRawRoot()).invoke(((clojure.lang.IFn)Deref.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), Conj.getRawRoot(), clojure.lang.Symbol.intern(null, "norsavel.big-two.specs.registry"));
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
