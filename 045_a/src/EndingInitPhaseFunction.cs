/*
 * Forwards one argument to the ending namespace's init-phase. It is installed as the :end method
 * of init-phase.
 */
using clojure.lang;

public class EndingInitPhaseFunction : AFunction
{
    internal static Var EndingInitPhaseVar;

    static EndingInitPhaseFunction()
    {
        EndingInitPhaseFunction.EndingInitPhaseVar = RT.var("nornerio.eqw.ending", "init-phase");
    }

    public EndingInitPhaseFunction()
    {
    }

    /// <summary>
    /// The var root is read per call, so this binding must exist before the first call.
    /// </summary>
    public override object invoke(object m)
    {
        return ((IFn)EndingInitPhaseFunction.EndingInitPhaseVar.getRawRoot()).invoke(m);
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
