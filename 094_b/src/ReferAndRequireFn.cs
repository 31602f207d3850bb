using System.Collections.Concurrent;
using System.Dynamic;
using clojure.lang;

/// <summary>
/// Zero-argument function whose body sets up refer and require for the client namespace.
/// </summary>
public class ReferAndRequireFn : AFunction
{
    internal static readonly Var ReferVar;
    internal static readonly Var RequireVar;

    /// <summary>
    /// Resolves the vars once per type load; calls read their root value at invoke time, so later
    /// rebinding of the roots is seen.
    /// </summary>
    static ReferAndRequireFn()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public ReferAndRequireFn()
    {
    }

    /// <summary>
    /// Accepts only arity 0, matching the argument-free call in core_expr_27.
    /// </summary>
    public override bool HasArity(int arity)
    {
        {
            if (arity == 0)
            {
                return true;
            }
        }
        return false;
    }
}
