using clojure.lang;

public class LoadedLibsRegistrar : AFunction {
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;

    static LoadedLibsRegistrar() {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public LoadedLibsRegistrar() {
    }

    public override object invoke() {
        // commute works only inside a running transaction, so this must be invoked within dosync.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.card-game.core"));
    }

    public override bool HasArity(int f) {
        if (f != 0) {
            return false;
        }

        return true;
    }
}
