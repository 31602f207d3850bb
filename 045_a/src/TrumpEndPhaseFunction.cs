/*
 * Forwards a state to the trump namespace's end-phase?. It is installed as the :trump method of
 * end-phase?.
 */
using clojure.lang;

public class TrumpEndPhaseFunction : AFunction
{
    internal static Var TrumpEndPhaseVar;

    static TrumpEndPhaseFunction()
    {
        TrumpEndPhaseFunction.TrumpEndPhaseVar = RT.var("nornerio.eqw.trump", "end-phase?");
    }

    public TrumpEndPhaseFunction()
    {
    }

    /// <summary>
    /// A truthy result makes advance-known-act step :phase forward and run init-phase.
    /// </summary>
    public override object invoke(object state)
    {
        return ((IFn)TrumpEndPhaseFunction.TrumpEndPhaseVar.getRawRoot()).invoke(state);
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
