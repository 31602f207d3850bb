/*
 * Flags a bid whose :point exceeds the game's :maximum-bid, returning the :above-maximum-bid
 * keyword or nil. Game and bid are each turned from a key/value seq into a map if needed before
 * their keys are read. The test goes through clojure.core/>, read from the var's root at call
 * time.
 */
using Magic;
public class AboveMaximumBidFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword MaximumBidKeyword;
    internal static clojure.lang.Keyword AboveMaximumBidKeyword;
    internal static clojure.lang.Keyword PointKeyword;
    internal static clojure.lang.Var GreaterThanVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static AboveMaximumBidFn () {
        MaximumBidKeyword = clojure.lang.Keyword.intern (null, "maximum-bid");
        AboveMaximumBidKeyword = clojure.lang.Keyword.intern (null, "above-maximum-bid");
        PointKeyword = clojure.lang.Keyword.intern (null, "point");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public AboveMaximumBidFn () {
    }
    public override object invoke (object game, object bid) {
        object gameIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (game);
        // The seq? check lets callers pass either a map or a seq of alternating keys and values.
        object gameMap = (gameIsSeq is bool ? (bool)gameIsSeq : gameIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)game)) : game;
        object maximumBid = clojure.lang.RT.get (gameMap, MaximumBidKeyword);
        object bidIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (bid);
        object bidMap = (bidIsSeq is bool ? (bool)bidIsSeq : bidIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)bid)) : bid;
        object point = clojure.lang.RT.get (bidMap, PointKeyword);
        // The test is strict: with a maximum of 3, a point of 4 is flagged while 3 is not.
        object isAbove = ((clojure.lang.IFn)GreaterThanVar.getRawRoot ()).invoke (point, maximumBid);
        // The result is tested with Clojure truthiness, where only nil and false count as false.
        return (isAbove is bool ? (bool)isAbove : isAbove != null) ? AboveMaximumBidKeyword : null;
    }
    public override bool HasArity (int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
