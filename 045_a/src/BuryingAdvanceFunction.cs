/*
 * Forwards a state and a move to the burying namespace's advance. It is installed as the :bury
 * method of advance-state.
 */
using clojure.lang;

public class BuryingAdvanceFunction : AFunction
{
    internal static Var BuryingAdvanceVar;

    static BuryingAdvanceFunction()
    {
        BuryingAdvanceFunction.BuryingAdvanceVar = RT.var("nornerio.eqw.burying", "advance");
    }

    public BuryingAdvanceFunction()
    {
    }

    /// <summary>
    /// Through advance-known-act, this runs only after validate-or-throw! has returned.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)BuryingAdvanceFunction.BuryingAdvanceVar.getRawRoot()).invoke(state, move);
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
