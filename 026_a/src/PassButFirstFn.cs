/*
 * Returns :pass-but-first when the game has no bid records yet, and nil otherwise. The decision
 * comes only from the game's :bid-records. It takes game and bid like the other bid checks and
 * normalizes the game to a map before reading it.
 */
using Magic;
public class PassButFirstFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PassButFirstKeyword;
    internal static clojure.lang.Keyword BidRecordsKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var EmptyPredicateVar;
    static PassButFirstFn () {
        PassButFirstKeyword = clojure.lang.Keyword.intern (null, "pass-but-first");
        BidRecordsKeyword = clojure.lang.Keyword.intern (null, "bid-records");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        EmptyPredicateVar = clojure.lang.RT.var("clojure.core", "empty?");
    }
    public PassButFirstFn () {
    }
    public override object invoke (object game, object bid) {
        object gameIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (game);
        object gameMap = (gameIsSeq is bool ? (bool)gameIsSeq : gameIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)game)) : game;
        object bidRecords = clojure.lang.RT.get (gameMap, BidRecordsKeyword);
        // empty? is true for nil as well as for an empty collection, so a game with no
        // :bid-records key counts as having no bids. So {} gives :pass-but-first, while
        // {:bid-records [[a 1]]} gives nil.
        object isEmpty = ((clojure.lang.IFn)EmptyPredicateVar.getRawRoot ()).invoke (bidRecords);
        return (isEmpty is bool ? (bool)isEmpty : isEmpty != null) ? PassButFirstKeyword : null;
    }
    /// <summary>
    /// Reports support for exactly two arguments, the same (game bid) shape as the other bid
    /// checks.
    /// </summary>
    public override bool HasArity (int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
