/*
 * Forwards a state and a move to the trump namespace's validate-move. It is installed as the
 * :trump method of validate-move.
 */
using clojure.lang;

public class TrumpValidateMoveFunction : AFunction
{
    internal static Var TrumpValidateMoveVar;

    static TrumpValidateMoveFunction()
    {
        TrumpValidateMoveFunction.TrumpValidateMoveVar = RT.var("nornerio.eqw.trump", "validate-move");
    }

    public TrumpValidateMoveFunction()
    {
    }

    /// <summary>
    /// Whatever the target returns or throws reaches the caller unchanged, with no extra checks
    /// here.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)TrumpValidateMoveFunction.TrumpValidateMoveVar.getRawRoot()).invoke(state, move);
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
