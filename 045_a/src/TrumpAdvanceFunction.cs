/*
 * Forwards a state and a move to the trump namespace's advance. It is installed as the :trump
 * method of advance-state.
 */
using clojure.lang;

public class TrumpAdvanceFunction : AFunction
{
    internal static Var TrumpAdvanceVar;

    static TrumpAdvanceFunction()
    {
        TrumpAdvanceFunction.TrumpAdvanceVar = RT.var("nornerio.eqw.trump", "advance");
    }

    public TrumpAdvanceFunction()
    {
    }

    /// <summary>
    /// Through advance-known-act, this runs only after validate-or-throw! has returned.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)TrumpAdvanceFunction.TrumpAdvanceVar.getRawRoot()).invoke(state, move);
    }

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }
}
