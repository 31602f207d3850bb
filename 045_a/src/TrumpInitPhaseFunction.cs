/*
 * Forwards one argument to the trump namespace's init-phase. It is installed as the :trump method
 * of init-phase.
 */
using clojure.lang;

public class TrumpInitPhaseFunction : AFunction
{
    internal static Var TrumpInitPhaseVar;

    static TrumpInitPhaseFunction()
    {
        TrumpInitPhaseFunction.TrumpInitPhaseVar = RT.var("nornerio.eqw.trump", "init-phase");
    }

    public TrumpInitPhaseFunction()
    {
    }

    /// <summary>
    /// advance-known-act reaches this only after next-phase has replaced :phase in the state.
    /// </summary>
    public override object invoke(object m)
    {
        return ((IFn)TrumpInitPhaseFunction.TrumpInitPhaseVar.getRawRoot()).invoke(m);
    }

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }
}
