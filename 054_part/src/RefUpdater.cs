/*
 * Adds the symbol norsavel.big-two.combination.rank to the ref held by *loaded-libs* by commuting
 * conj onto it, which records that namespace among the loaded libs.
 */
using clojure.lang;
public class RefUpdater : AFunction {
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;
    static RefUpdater() {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public RefUpdater() {
    }
    public override object invoke() {
        // commute works only inside a running transaction, so invoke must be called within dosync.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.big-two.combination.rank"));
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 0:
            return true;
        default:
            return false;
        }
    }
}
