/*
 * Rejects a bid from a position that has already passed. It collects the passed positions from
 * :bid-records through passed-positions and returns :passed-positions when the bid's :pos is among
 * them, otherwise nil.
 */
using System;
using clojure.lang;

public class PassedPositionsCheckFn : clojure.lang.AFunction
{
    internal static Keyword PassedPositionsKey;
    internal static Keyword PosKey;
    internal static Keyword BidRecordsKey;
    internal static Var ContainsVar;
    internal static Var PassedPositionsVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static PassedPositionsCheckFn()
    {
        PassedPositionsKey = Keyword.intern(null, "passed-positions");
        PosKey = Keyword.intern(null, "pos");
        BidRecordsKey = Keyword.intern(null, "bid-records");
        ContainsVar = RT.var("clojure.core", "contains?");
        PassedPositionsVar = RT.var("nornerio.eqw.bidding", "passed-positions");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public PassedPositionsCheckFn()
    {
    }

    public override Object invoke(Object state, Object bid)
    {
        Object stateIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(state);
        Object stateMap =(stateIsSeq is bool b0? b0: stateIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state)) : state;
        Object bidRecords = RT.get(stateMap, BidRecordsKey);
        Object bidIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(bid);
        Object bidMap =(bidIsSeq is bool b1? b1: bidIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)bid)) : bid;
        Object pos = RT.get(bidMap, PosKey);
        // contains? checks for membership in the set that passed-positions returns. Example:
        // passed positions #{0 2} with pos 2 gives true, and pos 1 gives false.
        Object alreadyPassed = ((IFn)(ContainsVar.getRawRoot())).invoke(((IFn)PassedPositionsVar.getRawRoot()).invoke(bidRecords), pos);
        // contains? yields a boolean, so the bool branch of this test is the one that decides.
        return ((alreadyPassed is bool b2? b2: alreadyPassed != null)) ? PassedPositionsKey : null;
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
