/*
 * Flags a bid whose :point is under the game's :minimum-bid, returning the :below-minimum-bid
 * keyword or nil. It reads both values the same way the other bid checks do, normalizing a seq
 * argument into a map first. It compares them with clojure.core/<, looked up from the var's root
 * on each call.
 */
using Magic;
public class BelowMinimumBidFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword MinimumBidKeyword;
    internal static clojure.lang.Keyword BelowMinimumBidKeyword;
    internal static clojure.lang.Keyword PointKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var LessThanVar;
    static BelowMinimumBidFn () {
        MinimumBidKeyword = clojure.lang.Keyword.intern (null, "minimum-bid");
        BelowMinimumBidKeyword = clojure.lang.Keyword.intern (null, "below-minimum-bid");
        PointKeyword = clojure.lang.Keyword.intern (null, "point");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
    }
    public BelowMinimumBidFn () {
    }
    public override object invoke (object game, object bid) {
        object gameIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (game);
        // A seq of alternating keys and values becomes a hash map; any other value is used as is
        // for the lookup.
        object gameMap = (gameIsSeq is bool ? (bool)gameIsSeq : gameIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)game)) : game;
        object minimumBid = clojure.lang.RT.get (gameMap, MinimumBidKeyword);
        object bidIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (bid);
        object bidMap = (bidIsSeq is bool ? (bool)bidIsSeq : bidIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)bid)) : bid;
        object point = clojure.lang.RT.get (bidMap, PointKeyword);
        // The test is strict: with a minimum of 2, a point of 1 gives :below-minimum-bid and a
        // point of 2 gives nil.
        object isBelow = ((clojure.lang.IFn)LessThanVar.getRawRoot ()).invoke (point, minimumBid);
        return (isBelow is bool ? (bool)isBelow : isBelow != null) ? BelowMinimumBidKeyword : null;
    }
    /// <summary>
    /// Any arity other than two answers false.
    /// </summary>
    public override bool HasArity (int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
