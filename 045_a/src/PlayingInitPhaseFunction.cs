/*
 * Forwards one argument to the playing namespace's init-phase. It is installed as the :play method
 * of init-phase.
 */
using clojure.lang;

public class PlayingInitPhaseFunction : AFunction
{
    internal static Var PlayingInitPhaseVar;

    static PlayingInitPhaseFunction()
    {
        PlayingInitPhaseFunction.PlayingInitPhaseVar = RT.var("nornerio.eqw.playing", "init-phase");
    }

    public PlayingInitPhaseFunction()
    {
    }

    /// <summary>
    /// advance-known-act reaches this only after next-phase has replaced :phase in the state.
    /// </summary>
    public override object invoke(object m)
    {
        return ((IFn)PlayingInitPhaseFunction.PlayingInitPhaseVar.getRawRoot()).invoke(m);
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
