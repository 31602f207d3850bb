/*
 * Checks whether a bid comes from the position expected to act next. It reads :next-pos from the
 * game and :pos from the bid, after normalizing both to maps. It returns :not-in-next-pos when a
 * next position is set and differs from the bid's position, and nil otherwise.
 */
using Magic;
public class NotNextPosFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKeyword;
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword NotInNextPosKeyword;
    internal static clojure.lang.Var SomeVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var NotEqualsVar;
    static NotNextPosFn () {
        NextPosKeyword = clojure.lang.Keyword.intern (null, "next-pos");
        PosKeyword = clojure.lang.Keyword.intern (null, "pos");
        NotInNextPosKeyword = clojure.lang.Keyword.intern (null, "not-in-next-pos");
        SomeVar = clojure.lang.RT.var("clojure.core", "some?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
    }
    public NotNextPosFn () {
    }
    public override object invoke (object game, object bid) {
        object gameIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (game);
        // A seq argument of alternating keys and values becomes a hash map so :next-pos can be
        // looked up.
        object gameMap = (gameIsSeq is bool ? (bool)gameIsSeq : gameIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)game)) : game;
        object nextPos = clojure.lang.RT.get (gameMap, NextPosKeyword);
        object bidIsSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot ()).invoke (bid);
        object bidMap = (bidIsSeq is bool ? (bool)bidIsSeq : bidIsSeq != null) ? clojure.lang.PersistentHashMap.create ((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot ()).invoke ((clojure.lang.ISeq)bid)) : bid;
        object pos = clojure.lang.RT.get (bidMap, PosKeyword);
        // some? is false only for nil, so a next position of false still counts as set and is
        // compared.
        object nextPosPresent = ((clojure.lang.IFn)SomeVar.getRawRoot ()).invoke (nextPos);
        bool hasNextPos = nextPosPresent is bool ? (bool)nextPosPresent : nextPosPresent != null;
        bool notInNextPos;
        // With no next position the comparison is skipped and hasNextPos, already false, becomes
        // the result, so the bid is never flagged.
        if (!hasNextPos) {
            notInNextPos = hasNextPos;
        } else {
            // For example, next-pos 2 with pos 3 gives :not-in-next-pos, while pos 2 gives nil.
            // not= compares by Clojure value equality.
            object differs = ((clojure.lang.IFn)NotEqualsVar.getRawRoot ()).invoke (pos, nextPos);
            notInNextPos = differs is bool ? (bool)differs : differs != null;
        }
        return notInNextPos ? NotInNextPosKeyword : null;
    }
    public override bool HasArity (int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
