/*
 * Checks whether a bid's point lands on the bidding grid. It takes the difference between the
 * state's maximum bid and the bid's point, reduces it modulo the bid step, and returns
 * :bid-step-invalid when there is a remainder, otherwise nil.
 */
using System;
using clojure.lang;

public class BidStepInvalidFn : clojure.lang.AFunction
{
    internal static Keyword MaximumBidKey;
    internal static Keyword BidStepInvalidKey;
    internal static Keyword PointKey;
    internal static Keyword BidStepKey;
    internal static Var ModVar;
    internal static Var MinusVar;
    internal static Var NotVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static BidStepInvalidFn()
    {
        MaximumBidKey = Keyword.intern(null, "maximum-bid");
        BidStepInvalidKey = Keyword.intern(null, "bid-step-invalid");
        PointKey = Keyword.intern(null, "point");
        BidStepKey = Keyword.intern(null, "bid-step");
        ModVar = RT.var("clojure.core", "mod");
        MinusVar = RT.var("clojure.core", "-");
        NotVar = RT.var("clojure.core", "not");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public BidStepInvalidFn()
    {
    }

    public override Object invoke(Object state, Object bid)
    {
        Object stateIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(state);
        // A state that arrives as a seq is read as alternating keys and values and turned into a
        // hash map, like Clojure keyword-argument destructuring; a map is used unchanged.
        Object stateMap =(stateIsSeq is bool b0? b0: stateIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state)) : state;
        Object bidStep = RT.get(stateMap, BidStepKey);
        Object maximumBid = RT.get(stateMap, MaximumBidKey);
        Object bidIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(bid);
        Object bidMap =(bidIsSeq is bool b1? b1: bidIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)bid)) : bid;
        Object point = RT.get(bidMap, PointKey);
        // Example: maximum-bid 200, bid-step 5: point 185 gives 15 mod 5 = 0 and returns nil,
        // while point 183 gives 17 mod 5 = 2 and returns :bid-step-invalid. A bid-step of zero
        // makes mod throw.
        return !Numbers.isZero(((IFn)ModVar.getRawRoot()).invoke(((IFn)MinusVar.getRawRoot()).invoke(maximumBid, point), bidStep)) ? BidStepInvalidKey : null;
    }

    /// <summary>
    /// Reports support for exactly two arguments, matching invoke(state, bid).
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 2)
        {
            return false;
        }
        return true;
    }
}
