/*
 * Forwards a state and a move to the playing namespace's advance. It is installed as the :play
 * method of advance-state.
 */
using clojure.lang;

public class PlayingAdvanceFunction : AFunction
{
    internal static Var PlayingAdvanceVar;

    static PlayingAdvanceFunction()
    {
        PlayingAdvanceFunction.PlayingAdvanceVar = RT.var("nornerio.eqw.playing", "advance");
    }

    public PlayingAdvanceFunction()
    {
    }

    /// <summary>
    /// Through advance-known-act, this runs only after validate-or-throw! has returned.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)PlayingAdvanceFunction.PlayingAdvanceVar.getRawRoot()).invoke(state, move);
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
