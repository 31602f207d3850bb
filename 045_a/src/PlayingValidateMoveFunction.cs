/*
 * Forwards a state and a move to the playing namespace's validate-move. It is installed as the
 * :play method of validate-move.
 */
using clojure.lang;

public class PlayingValidateMoveFunction : AFunction
{
    internal static Var PlayingValidateMoveVar;

    static PlayingValidateMoveFunction()
    {
        PlayingValidateMoveFunction.PlayingValidateMoveVar = RT.var("nornerio.eqw.playing", "validate-move");
    }

    public PlayingValidateMoveFunction()
    {
    }

    /// <summary>
    /// advance-known-act hands the validate-move multimethod to validate-or-throw! together with
    /// this same state and move.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)PlayingValidateMoveFunction.PlayingValidateMoveVar.getRawRoot()).invoke(state, move);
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
