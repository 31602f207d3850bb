/*
 * Forwards one argument to the burying namespace's init-phase. It is installed as the :bury method
 * of init-phase.
 */
using clojure.lang;

public class BuryingInitPhaseFunction : AFunction
{
    internal static Var BuryingInitPhaseVar;

    static BuryingInitPhaseFunction()
    {
        BuryingInitPhaseFunction.BuryingInitPhaseVar = RT.var("nornerio.eqw.burying", "init-phase");
    }

    public BuryingInitPhaseFunction()
    {
    }

    /// <summary>
    /// Each call reads the var root, so the current binding of the target function is used.
    /// </summary>
    public override object invoke(object m)
    {
        return ((IFn)BuryingInitPhaseFunction.BuryingInitPhaseVar.getRawRoot()).invoke(m);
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
