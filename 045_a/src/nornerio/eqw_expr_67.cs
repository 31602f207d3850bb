/*
 * Registers AdvanceStateHandler as the :end method of nornerio.eqw/advance-state; it forwards
 * state and move to nornerio.eqw.ending/advance and returns the new state. eqw_expr_68.eval is
 * empty. The advance-state MultiFn has to be bound first, or the cast in eqw_expr_67.eval throws.
 */
using clojure.lang;

#pragma warning disable 1591
#pragma warning disable 436

public class AdvanceStateHandler : global::clojure.lang.AFunction
{
    
    internal static global::clojure.lang.Var AdvanceVar;
    
    static AdvanceStateHandler()
    {
        // RT.var interns nornerio.eqw.ending/advance here even if that namespace is not loaded
        // yet; calling the handler before that var is bound throws.
        AdvanceVar = global::clojure.lang.RT.var(@"nornerio.eqw.ending", @"advance");
    }
    public AdvanceStateHandler()
    {
    }
    
    public override object invoke(object state, object move)
    {
        return ((global::clojure.lang.IFn)(AdvanceVar.getRawRoot())).invoke(state, move);
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 2: return true;
            default: return false;
        }
    }
}

namespace nornerio
{
#region Vars

public static class eqw_expr_67
{
public static void eval()
{
    
    
    ((global::clojure.lang.MultiFn)(global::clojure.lang.RT.var(@"nornerio.eqw", @"advance-state").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, @"end"), new AdvanceStateHandler());
    
    
}
}
public static class eqw_expr_68
{
public static void eval()
{
    
    
    
}
}

#endregion // Vars

}

#pragma warning restore 1591
#pragma warning restore 436
