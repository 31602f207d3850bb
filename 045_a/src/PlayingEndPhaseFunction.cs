/*
 * Forwards a state to the playing namespace's end-phase?. It is installed as the :play method of
 * end-phase?.
 */
using clojure.lang;

public class PlayingEndPhaseFunction : AFunction
{
    internal static Var PlayingEndPhaseVar;

    static PlayingEndPhaseFunction()
    {
        PlayingEndPhaseFunction.PlayingEndPhaseVar = RT.var("nornerio.eqw.playing", "end-phase?");
    }

    public PlayingEndPhaseFunction()
    {
    }

    /// <summary>
    /// A truthy result makes advance-known-act step :phase forward and run init-phase.
    /// </summary>
    public override object invoke(object state)
    {
        return ((IFn)PlayingEndPhaseFunction.PlayingEndPhaseVar.getRawRoot()).invoke(state);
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
