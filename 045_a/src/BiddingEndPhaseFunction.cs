/*
 * Forwards a state to the bidding namespace's end-phase?. It is installed as the :bid method of
 * end-phase?.
 */
using clojure.lang;

public class BiddingEndPhaseFunction : AFunction
{
    internal static Var BiddingEndPhaseVar;

    static BiddingEndPhaseFunction()
    {
        BiddingEndPhaseFunction.BiddingEndPhaseVar = RT.var("nornerio.eqw.bidding", "end-phase?");
    }

    public BiddingEndPhaseFunction()
    {
    }

    /// <summary>
    /// Its truthiness decides whether advance-known-act moves on to the next phase.
    /// </summary>
    public override object invoke(object state)
    {
        return ((IFn)BiddingEndPhaseFunction.BiddingEndPhaseVar.getRawRoot()).invoke(state);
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
