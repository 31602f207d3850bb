public class RegisterLoadedLib : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static RegisterLoadedLib() {
        CommuteVar = clojure.lang.RT.@var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.@var("clojure.core", "deref");
    }
    public RegisterLoadedLib() {
    }
    public override object invoke() {
        object loadedLibs = ((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.@var("clojure.core", "*loaded-libs*"));
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(loadedLibs, ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.perform.timer"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio {
    public static class integrated_client_expr_28 {
        public static void eval() {
            ((clojure.lang.IFn)clojure.lang.RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.perform.timer"));
            // Runs after in-ns so that refer and require act on the timer namespace rather than on
            // the caller's namespace.
            new RequireDependencies().invoke();
            // Registration is skipped only when the namespace being set up is clojure.core itself.
            if (!clojure.lang.Symbol.intern((string)null, "nornerio.perform.timer").Equals(clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                clojure.lang.LockingTransaction.runInTransaction(new RegisterLoadedLib());
            }
        }
    }
}
