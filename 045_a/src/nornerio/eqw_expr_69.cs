/*
 * Makes identity the :default method of nornerio.eqw/init-phase, so any phase without its own
 * method returns the state it was given. eqw_expr_70.eval is empty.
 */
using clojure.lang;

#pragma warning disable 1591
#pragma warning disable 436

public class DefaultInitPhaseHandler : global::clojure.lang.AFunction
{
    
    public DefaultInitPhaseHandler()
    {
    }
    
    public override object invoke(object m)
    {
        // The argument comes back as is, so init-phase on a state whose phase has no method
        // returns that very map.
        return m;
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

public static class eqw_expr_69
{
public static void eval()
{
    
    
    ((global::clojure.lang.MultiFn)(global::clojure.lang.RT.var(@"nornerio.eqw", @"init-phase").getRawRoot())).addMethod(global::clojure.lang.Keyword.intern(null, @"default"), new DefaultInitPhaseHandler());
    
    
}
}
public static class eqw_expr_70
{
public static void eval()
{
    
    
    
}
}

#endregion // Vars

}

#pragma warning restore 1591
#pragma warning restore 436
