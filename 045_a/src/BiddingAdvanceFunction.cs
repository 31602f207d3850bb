/*
 * Forwards a state and a move to the bidding namespace's advance. It is installed as the :bid
 * method of advance-state.
 */
using clojure.lang;

public class BiddingAdvanceFunction : AFunction
{
    internal static Var BiddingAdvanceVar;

    static BiddingAdvanceFunction()
    {
        BiddingAdvanceFunction.BiddingAdvanceVar = RT.var("nornerio.eqw.bidding", "advance");
    }

    public BiddingAdvanceFunction()
    {
    }

    /// <summary>
    /// The var root is read on each call, so a later rebinding takes effect at once.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)BiddingAdvanceFunction.BiddingAdvanceVar.getRawRoot()).invoke(state, move);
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
