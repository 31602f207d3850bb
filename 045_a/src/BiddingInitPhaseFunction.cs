/*
 * Forwards one argument to the bidding namespace's init-phase. It is installed as the :bid method
 * of init-phase.
 */
using clojure.lang;

public class BiddingInitPhaseFunction : AFunction
{
    internal static Var BiddingInitPhaseVar;

    static BiddingInitPhaseFunction()
    {
        BiddingInitPhaseFunction.BiddingInitPhaseVar = RT.var("nornerio.eqw.bidding", "init-phase");
    }

    public BiddingInitPhaseFunction()
    {
    }

    /// <summary>
    /// advance-known-act calls init-phase after :phase has already been stepped forward.
    /// </summary>
    public override object invoke(object m)
    {
        return ((IFn)BiddingInitPhaseFunction.BiddingInitPhaseVar.getRawRoot()).invoke(m);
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
