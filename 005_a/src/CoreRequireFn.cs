/// <summary>
/// Zero-argument function whose vars bind refer and require from clojure.core for the namespace
/// being set up.
/// </summary>
public class CoreRequireFn : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static CoreRequireFn()
    {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public CoreRequireFn()
    {
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }
}
