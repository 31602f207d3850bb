/*
 * Forwards a state and a move to the bidding namespace's validate-move. It is installed as the
 * :bid method of the validate-move multimethod.
 */
using clojure.lang;

public class BiddingValidateMoveFunction : AFunction
{
    internal static Var BiddingValidateMoveVar;

    static BiddingValidateMoveFunction()
    {
        BiddingValidateMoveFunction.BiddingValidateMoveVar = RT.var("nornerio.eqw.bidding", "validate-move");
    }

    public BiddingValidateMoveFunction()
    {
    }

    /// <summary>
    /// advance-known-act hands the validate-move multimethod to validate-or-throw! together with
    /// this same state and move.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((IFn)BiddingValidateMoveFunction.BiddingValidateMoveVar.getRawRoot()).invoke(state, move);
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
