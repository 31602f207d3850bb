/*
 * Registers ValidateMoveHandler as the :end method of nornerio.eqw/validate-move. The handler
 * hands state and move to nornerio.eqw.ending/validate-move and returns whatever that gives back.
 * The multimethod must exist before eqw_expr_66.eval runs, since the root is cast to MultiFn.
 */
using clojure.lang;

#pragma warning disable 1591
#pragma warning disable 436

public class ValidateMoveHandler : global::clojure.lang.AFunction
{
    
    internal static global::clojure.lang.Var ValidateMoveVar;
    
    static ValidateMoveHandler()
    {
        ValidateMoveVar = global::clojure.lang.RT.var(@"nornerio.eqw.ending", @"validate-move");
    }
    public ValidateMoveHandler()
    {
    }
    
    public override object invoke(object state, object move)
    {
        return ((global::clojure.lang.IFn)(ValidateMoveVar.getRawRoot())).invoke(state, move);
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            // Only the two-argument call is declared; other argument counts reach AFunction's
            // default overloads, which throw an arity error.
            case 2: return true;
            default: return false;
        }
    }
}

namespace nornerio
{
#region Vars

public static class eqw_expr_66
{
public static void eval()
{
    
    
    ((global::clojure.lang.MultiFn)(global::clojure.lang.RT.var(@"nornerio.eqw", @"validate-move").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, @"end"), new ValidateMoveHandler());
    
    
}
}

#endregion // Vars

}

#pragma warning restore 1591
#pragma warning restore 436
