using Magic;
using clojure.lang;

// Non User Code

public class LoadedLibsRegistrar : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;

    static LoadedLibsRegistrar() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }

    public LoadedLibsRegistrar() {
    }

    public override object invoke() {
        // Dereferencing the var yields its value, which commute receives as the reference to
        // update.
        var loaded_libs = ((IFn) DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*"));
        return ((IFn) CommuteVar.getRawRoot()).invoke(loaded_libs, ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.integrated-client.legacy-game"));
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
