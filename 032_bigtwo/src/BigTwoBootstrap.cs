/// <summary>
/// combination_expr_0 switches the namespace and registers it as loaded, so it runs before the
/// other expression.
/// </summary>
public static class BigTwoBootstrap
{
    public static void Initialize()
    {
        norsavel.big_two.combination_expr_0.Evaluate();
        norsavel.big_two.utils_expr_0.eval();
    }
}

public class RequireFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Var ReferVar;

    internal static clojure.lang.Var RequireVar;

    /// <summary>
    /// The vars are resolved once, when the type is first used; their roots are read again on each
    /// invoke.
    /// </summary>
    static RequireFunction()
    {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }

    public RequireFunction()
    {
    }

    public override object invoke()
    {
        // The pushed frame is popped in finally even when refer or require throws, so no frame is
        // left on the thread's binding stack.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // Refers clojure.core's public vars into the current namespace, then loads
            // clojure.core.protocols under the alias p and returns require's result.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.core.protocols"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "p")));
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only the zero-argument arity is reported.
    /// </summary>
    public override bool HasArity(int t)
    {
        if (t != 0)
        {
            return false;
        }
        return true;
    }
}
