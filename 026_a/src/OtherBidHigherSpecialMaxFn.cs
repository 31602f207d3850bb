/*
 * Flags a bid from a player who holds many constant-main cards when the latest recorded bid point
 * already exceeds the state's :high-num-main-max-bid. It first looks up the latest point in
 * :bid-records, then counts the bidder's constant-main cards against :high-num-main-threshold. The
 * result is :pass-but-other-bid-higher-max or nil.
 */
using System;
using clojure.lang;
using static Magic.Constants;

public class OtherBidHigherSpecialMaxFn : clojure.lang.AFunction
{
    internal static Keyword HighNumMainThresholdKey;
    internal static Keyword PosKey;
    internal static Keyword BidRecordsKey;
    internal static Keyword HighNumMainMaxBidKey;
    internal static Keyword PassButOtherBidHigherMaxKey;
    internal static Var ConstantMainCardsNumVar;
    internal static Var GreaterVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var LatestBidPointVar;

    static OtherBidHigherSpecialMaxFn()
    {
        HighNumMainThresholdKey = Keyword.intern(null, "high-num-main-threshold");
        PosKey = Keyword.intern(null, "pos");
        BidRecordsKey = Keyword.intern(null, "bid-records");
        HighNumMainMaxBidKey = Keyword.intern(null, "high-num-main-max-bid");
        PassButOtherBidHigherMaxKey = Keyword.intern(null, "pass-but-other-bid-higher-max");
        ConstantMainCardsNumVar = RT.var("nornerio.eqw.bidding", "constant-main-cards-num");
        GreaterVar = RT.var("clojure.core", ">");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        LatestBidPointVar = RT.var("nornerio.eqw.bidding", "latest-bid-point");
    }

    public OtherBidHigherSpecialMaxFn()
    {
    }

    public override Object invoke(Object stateArg, Object bid)
    {
        Object stateIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(stateArg);
        Object stateMap =(stateIsSeq is bool b0? b0: stateIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        Object state = stateMap;
        Object bidRecords = RT.get(stateMap, BidRecordsKey);
        Object highNumMainThreshold = RT.get(stateMap, HighNumMainThresholdKey);
        Object bidIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(bid);
        Object bidMap =(bidIsSeq is bool b1? b1: bidIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)bid)) : bid;
        Object pos = RT.get(bidMap, PosKey);
        // When no bid point has been recorded yet, latest-bid-point returns nil and the result is
        // nil, and in that case the card count is never computed.
        Object latestBidPoint = ((IFn)(LatestBidPointVar.getRawRoot())).invoke(bidRecords);
        Keyword result;
        if (!((latestBidPoint is bool b2? b2: latestBidPoint != null))) result = null;
        else
        {
            // Numbers.gte compares numerically, so the count and the threshold may be of different
            // numeric types.
            bool hasHighNumMain = Numbers.gte(((IFn)ConstantMainCardsNumVar.getRawRoot()).invoke(state, pos), highNumMainThreshold);
            // The keyword :high-num-main-max-bid is called as a function on state, which looks
            // that key up in the map. Example: threshold 4, count 5, latest point 160 and max-bid
            // 150 give 160 > 150, so the result is the keyword. A count of 3 gives False.
            Object otherBidHigher = hasHighNumMain? (((IFn)(GreaterVar.getRawRoot())).invoke(latestBidPoint, ((IFn)HighNumMainMaxBidKey).invoke(state))) :hasHighNumMain? (object)True : (object)False;
            // The keyword is returned only when both conditions hold.
            result = ((otherBidHigher is bool b3? b3: otherBidHigher != null))? PassButOtherBidHigherMaxKey : null;
        }
        return result;
    }

    public override bool HasArity(int n)
    {
        if (n != 2)
        {
            return false;
        }
        return true;
    }
}
