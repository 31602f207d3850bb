/*
 * Forwards a state and a move to the starting namespace's validate-move. It is installed as the
 * :start method of the validate-move multimethod.
 */
using clojure.lang;

public class StartingValidateMoveFunction : AFunction
{
    internal static Var StartingValidateMoveVar;

    static StartingValidateMoveFunction()
    {
        StartingValidateMoveFunction.StartingValidateMoveVar = RT.var("nornerio.eqw.starting", "validate-move");
    }

    public StartingValidateMoveFunction()
    {
    }

    /// <summary>
    /// advance-known-act hands the validate-move multimethod to validate-or-throw! together with
    /// this same state and move, before any advance.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)StartingValidateMoveFunction.StartingValidateMoveVar.getRawRoot()).invoke(state, move);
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
