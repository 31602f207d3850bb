/*
 * Forwards one argument to the starting namespace's init-phase. It is installed as the :start
 * method of init-phase.
 */
using clojure.lang;

public class StartingInitPhaseFunction : AFunction
{
    internal static Var StartingInitPhaseVar;

    static StartingInitPhaseFunction()
    {
        StartingInitPhaseFunction.StartingInitPhaseVar = RT.var("nornerio.eqw.starting", "init-phase");
    }

    public StartingInitPhaseFunction()
    {
    }

    /// <summary>
    /// Whatever the target returns becomes advance-known-act's result when a phase ends.
    /// </summary>
    public override object invoke(object m)
    {
        return ((IFn)StartingInitPhaseFunction.StartingInitPhaseVar.getRawRoot()).invoke(m);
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
