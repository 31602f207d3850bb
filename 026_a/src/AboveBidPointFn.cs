/*
 * Flags a bid whose :point is at or above the most recent recorded bid point, returning the
 * :above-bid-point keyword in that case and nil otherwise. Both arguments are first normalized to
 * maps. The game's :bid-records go to the nornerio.eqw.bidding/latest-bid-point var. The
 * comparison only happens when that call yields a truthy value.
 */
using Magic;
public class AboveBidPointFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword BidRecordsKeyword;
    internal static clojure.lang.Keyword AboveBidPointKeyword;
    internal static clojure.lang.Keyword PointKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var LatestBidPointVar;
    /// <summary>
    /// Interns the keywords and resolves the vars once per type. invoke reads each var's root value
    /// on every call, so a redefined root is seen but thread-local bindings are not.
    /// </summary>
    static AboveBidPointFn () {
        BidRecordsKeyword = clojure.lang.Keyword.intern (null, "bid-records");
        AboveBidPointKeyword = clojure.lang.Keyword.intern (null, "above-bid-point");
        PointKeyword = clojure.lang.Keyword.intern (null, "point");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        LatestBidPointVar = clojure.lang.RT.var("nornerio.eqw.bidding", "latest-bid-point");
    }
    public AboveBidPointFn () {
    }
    public override object invoke (object game, object bid) {
        object gameIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (game);
        // A seq argument, such as alternating keys and values, is turned into a hash map so
        // keyword lookup works. Maps pass through unchanged.
        object gameMap = (gameIsSeq is bool ? (bool)gameIsSeq : gameIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)game)) : game;
        object bidRecords = clojure.lang.RT.get (gameMap, BidRecordsKeyword);
        object bidIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (bid);
        object bidMap = (bidIsSeq is bool ? (bool)bidIsSeq : bidIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)bid)) : bid;
        object point = clojure.lang.RT.get (bidMap, PointKeyword);
        object latestPoint = ((clojure.lang.IFn)LatestBidPointVar.getRawRoot ()).invoke (bidRecords);
        clojure.lang.Keyword result;
        // A nil or false latest point means there is nothing to compare against, so the bid is
        // never flagged. Otherwise, with a latest point of 2, a point of 2 or 3 gives
        // :above-bid-point and a point of 1 gives nil.
        if (!(latestPoint is bool ? (bool)latestPoint : latestPoint != null)) {
            result = null;
        } else {
            result = clojure.lang.Numbers.gte (point, latestPoint) ? AboveBidPointKeyword : null;
        }
        return result;
    }
    /// <summary>
    /// Only a two-argument call is reported as supported.
    /// </summary>
    public override bool HasArity (int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
