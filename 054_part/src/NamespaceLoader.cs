using clojure.lang;
/// <summary>
/// Holds the clojure.core refer and require Vars and accepts only a zero-argument call. Any other
/// arity reports false from HasArity.
/// </summary>
public class NamespaceLoader : AFunction {
    internal static Var ReferVar;
    internal static Var RequireVar;
    static NamespaceLoader() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public NamespaceLoader() {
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
