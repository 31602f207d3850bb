/*
 * Adds the :end method to nornerio.eqw/end-phase?. EndPhaseHandler passes its one state argument
 * to nornerio.eqw.ending/end-phase? and returns that result unchanged. eqw_expr_65.eval casts the
 * var root to MultiFn, so the multimethod must already be defined or the cast throws.
 */
using clojure.lang;

#pragma warning disable 1591
#pragma warning disable 436

public class EndPhaseHandler : global::clojure.lang.AFunction
{
    
    internal static global::clojure.lang.Var EndPhaseVar;
    
    static EndPhaseHandler()
    {
        EndPhaseVar = global::clojure.lang.RT.var(@"nornerio.eqw.ending", @"end-phase?");
    }
    public EndPhaseHandler()
    {
    }
    
    public override object invoke(object state)
    {
        // The root is read at each call, so rebinding the ending function later takes effect
        // without registering again.
        return ((global::clojure.lang.IFn)(EndPhaseVar.getRawRoot())).invoke(state);
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 1: return true;
            default: return false;
        }
    }
}

namespace nornerio
{
#region Vars

public static class eqw_expr_65
{
public static void eval()
{
    
    
    ((global::clojure.lang.MultiFn)(global::clojure.lang.RT.var(@"nornerio.eqw", @"end-phase?").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, @"end"), new EndPhaseHandler());
    
    
}
}

#endregion // Vars

}

#pragma warning restore 1591
#pragma warning restore 436
