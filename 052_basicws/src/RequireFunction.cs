using Clojure = clojure.lang;

/// <summary>
/// Invoking it with no arguments is the only accepted arity.
/// </summary>
public class RequireFunction : Clojure.AFunction {
    internal static readonly Clojure.Var ReferVar = Clojure.RT.var("clojure.core", "refer");
    internal static readonly Clojure.Var RequireVar = Clojure.RT.var("clojure.core", "require");

    public RequireFunction(){
    }

    public override bool HasArity(int n) {
        if (n == 0)
            return true;
        return false;
    }
}
