/// <summary>
/// Records the tournament namespace as loaded by conj-ing its symbol into the ref held by
/// clojure.core's *loaded-libs*, so later require calls skip it.
/// </summary>
public class RefUpdateFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    static RefUpdateFunction() {
        DerefVar = clojure.lang.RT.@var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.@var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    }
    public RefUpdateFunction() {
    }
    public override object invoke() {
        // commute works only inside a running transaction, so a caller must invoke this within
        // one. The ref holds a set, so adding the symbol twice is harmless.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.@var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "norsavel.meta-game.tournament"));
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
