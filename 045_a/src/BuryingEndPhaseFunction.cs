/*
 * Forwards a state to the burying namespace's end-phase?. It is installed as the :bury method of
 * end-phase?.
 */
using clojure.lang;

public class BuryingEndPhaseFunction : AFunction
{
    internal static Var BuryingEndPhaseVar;

    static BuryingEndPhaseFunction()
    {
        BuryingEndPhaseFunction.BuryingEndPhaseVar = RT.var("nornerio.eqw.burying", "end-phase?");
    }

    public BuryingEndPhaseFunction()
    {
    }

    /// <summary>
    /// It is consulted only when the advanced state's :next-act is nil or false.
    /// </summary>
    public override object invoke(object state)
    {
        return ((IFn)BuryingEndPhaseFunction.BuryingEndPhaseVar.getRawRoot()).invoke(state);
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
