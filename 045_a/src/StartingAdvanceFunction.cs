/*
 * Forwards a state and a move to the starting namespace's advance. It is installed as the :start
 * method of advance-state.
 */
using clojure.lang;

public class StartingAdvanceFunction : AFunction
{
    internal static Var StartingAdvanceVar;

    static StartingAdvanceFunction()
    {
        StartingAdvanceFunction.StartingAdvanceVar = RT.var("nornerio.eqw.starting", "advance");
    }

    public StartingAdvanceFunction()
    {
    }

    /// <summary>
    /// The root is read on every call, so a later rebinding of the target takes effect.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)StartingAdvanceFunction.StartingAdvanceVar.getRawRoot()).invoke(state, move);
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
