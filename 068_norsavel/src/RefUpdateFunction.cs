/// <summary>
/// A zero-argument function that holds the deref, commute and conj vars, resolved once by the
/// static constructor.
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
    /// <summary>
    /// Accepts only the zero-argument call.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
