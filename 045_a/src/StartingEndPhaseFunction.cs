/*
 * Forwards a state to the starting namespace's end-phase?. It is installed as the :start method of
 * end-phase?.
 */
using clojure.lang;

public class StartingEndPhaseFunction : AFunction
{
    internal static Var StartingEndPhaseVar;

    static StartingEndPhaseFunction()
    {
        StartingEndPhaseFunction.StartingEndPhaseVar = RT.var("nornerio.eqw.starting", "end-phase?");
    }

    public StartingEndPhaseFunction()
    {
    }

    /// <summary>
    /// It is consulted only when the advanced state's :next-act is nil or false.
    /// </summary>
    public override object invoke(object state)
    {
        return ((IFn)StartingEndPhaseFunction.StartingEndPhaseVar.getRawRoot()).invoke(state);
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
