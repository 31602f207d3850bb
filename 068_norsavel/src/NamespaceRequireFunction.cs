/// <summary>
/// A zero-argument function that resolves the refer and require vars once, when the type is first
/// used.
/// </summary>
public class NamespaceRequireFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static NamespaceRequireFunction() {
        ReferVar = clojure.lang.RT.@var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.@var("clojure.core", "require");
    }
    public NamespaceRequireFunction() {
    }
    /// <summary>
    /// Only a call with no arguments is accepted, and every other arity reports false.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
