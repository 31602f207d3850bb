/*
 * Flags a bid from a player who holds many constant-main cards while no bid point has been
 * recorded yet. It counts the bidder's constant-main cards through constant-main-cards-num,
 * compares that count with :high-num-main-threshold, and then checks :bid-records. The result is
 * :first-pass-but-high-num-main or nil.
 */
using System;
using clojure.lang;
using static Magic.Constants;

public class FirstPassHighNumMainFn : clojure.lang.AFunction
{
    internal static Keyword HighNumMainThresholdKey;
    internal static Keyword PosKey;
    internal static Keyword BidRecordsKey;
    internal static Keyword FirstPassButHighNumMainKey;
    internal static Var ConstantMainCardsNumVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var EmptyVar;
    internal static Var LatestBidPointVar;

    static FirstPassHighNumMainFn()
    {
        HighNumMainThresholdKey = Keyword.intern(null, "high-num-main-threshold");
        PosKey = Keyword.intern(null, "pos");
        BidRecordsKey = Keyword.intern(null, "bid-records");
        FirstPassButHighNumMainKey = Keyword.intern(null, "first-pass-but-high-num-main");
        ConstantMainCardsNumVar = RT.var("nornerio.eqw.bidding", "constant-main-cards-num");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        EmptyVar = RT.var("clojure.core", "empty?");
        LatestBidPointVar = RT.var("nornerio.eqw.bidding", "latest-bid-point");
    }

    public FirstPassHighNumMainFn()
    {
    }

    public override Object invoke(Object stateArg, Object bid)
    {
        Object stateIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(stateArg);
        Object stateMap =(stateIsSeq is bool b0? b0: stateIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        // The normalized map is what gets passed on, so constant-main-cards-num receives a map
        // even when the caller supplied a seq.
        Object state = stateMap;
        Object bidRecords = RT.get(stateMap, BidRecordsKey);
        Object highNumMainThreshold = RT.get(stateMap, HighNumMainThresholdKey);
        Object bidIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(bid);
        Object bidMap =(bidIsSeq is bool b1? b1: bidIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)bid)) : bid;
        Object pos = RT.get(bidMap, PosKey);
        Keyword result;
        // Players with fewer constant-main cards than the threshold are never flagged. Example:
        // threshold 4 and a count of 3 return nil, while a count of 4 moves on to the record
        // check.
        if (!Numbers.gte(((IFn)ConstantMainCardsNumVar.getRawRoot()).invoke(state, pos), highNumMainThreshold))
        {
            result = null;
        }
        else
        {
            // Only when there are no records at all does the empty? result itself become the test
            // value.
            Object noBidRecords = ((IFn)(EmptyVar.getRawRoot())).invoke(bidRecords);
            // Otherwise the bidder counts as first when latest-bid-point finds no point in the
            // existing records and returns nil.
            Object isFirstBidder = (noBidRecords is bool b2? b2: noBidRecords != null) ? noBidRecords : Util.identical(((IFn)LatestBidPointVar.getRawRoot()).invoke(bidRecords), null) ? (object)True : (object)False;
            // Example: a count of 5 against threshold 4, with records that hold no bid point,
            // returns :first-pass-but-high-num-main.
            result = (isFirstBidder is bool b3? b3: isFirstBidder != null) ? FirstPassButHighNumMainKey : null;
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
