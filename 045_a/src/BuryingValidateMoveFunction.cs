/*
 * Forwards a state and a move to the burying namespace's validate-move. It is installed as the
 * :bury method of validate-move.
 */
using clojure.lang;

public class BuryingValidateMoveFunction : AFunction
{
    internal static Var BuryingValidateMoveVar;

    static BuryingValidateMoveFunction()
    {
        BuryingValidateMoveFunction.BuryingValidateMoveVar = RT.var("nornerio.eqw.burying", "validate-move");
    }

    public BuryingValidateMoveFunction()
    {
    }

    /// <summary>
    /// Whatever the target returns or throws reaches the caller unchanged, with no extra checks
    /// here.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)BuryingValidateMoveFunction.BuryingValidateMoveVar.getRawRoot()).invoke(state, move);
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
