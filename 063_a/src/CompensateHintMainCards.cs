/*
 * Switches a game-state map into a hint-main-cards phase for the player named in the move. The
 * returned state sets :next-act to :hint-main-cards and :next-pos to the move's :pos, and starts
 * an empty :hint-main-cards-queue. The old :next-pos, plus :next-act and :round-winner-pos when
 * those are truthy, is saved under :after-hint-main-cards. HintMainCardsAdvance merges that saved
 * map back once its queue runs out, so the key names in both classes must stay in step.
 */
using clojure.lang;
public class CompensateHintMainCards : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Keyword AfterHintMainCardsKey;
    internal static clojure.lang.Keyword RoundWinnerPosKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword HintMainCardsQueueKey;
    internal static clojure.lang.Keyword HintMainCardsKey;
    internal static clojure.lang.Keyword NextActKey;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static CompensateHintMainCards() {
        NextPosKey = clojure.lang.Keyword.intern((string)null, "next-pos");
        AfterHintMainCardsKey = clojure.lang.Keyword.intern((string)null, "after-hint-main-cards");
        RoundWinnerPosKey = clojure.lang.Keyword.intern((string)null, "round-winner-pos");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        HintMainCardsQueueKey = clojure.lang.Keyword.intern((string)null, "hint-main-cards-queue");
        HintMainCardsKey = clojure.lang.Keyword.intern((string)null, "hint-main-cards");
        NextActKey = clojure.lang.Keyword.intern((string)null, "next-act");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public CompensateHintMainCards() {
    }
    /// <summary>
    /// Every read comes from the incoming state, which is immutable, so the saved values are the
    /// ones from before the overwrite. Example: state {:next-pos 2 :next-act :play
    /// :round-winner-pos 1} with move {:pos 3} yields :next-act :hint-main-cards, :next-pos 3, an
    /// empty queue and :after-hint-main-cards {:next-pos 2 :next-act :play :round-winner-pos 1}.
    /// </summary>
    public override object invoke(object state, object moveArg) {
        object moveInput = moveArg;
        object moveIsSeq = ((clojure.lang.IFn) (SeqPredicateVar.getRawRoot())).invoke(moveInput);
        // A seq argument, such as keyword/value pairs, becomes a hash map so the :pos lookup
        // works; a map passes through unchanged.
        object move = (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq) (((clojure.lang.IFn) (SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq) (moveInput)))))) : moveInput;
        var pos = clojure.lang.RT.get(move, PosKey);
        var assoc = ((clojure.lang.IFn) (AssocVar.getRawRoot()));
        var target = state;
        var nextActKey = NextActKey;
        var nextActValue = HintMainCardsKey;
        var nextPosKey = NextPosKey;
        var nextPosValue = pos;
        var queueKey = HintMainCardsQueueKey;
        var queueValue = ((clojure.lang.APersistentVector) (clojure.lang.PersistentVector.EMPTY));
        var savedKey = AfterHintMainCardsKey;
        // The saved map always carries :next-pos, even when that value is nil. The two optional
        // keys below are added only when truthy.
        var saved = ((clojure.lang.APersistentMap) (clojure.lang.RT.mapUniqueKeys(new object[] { NextPosKey, ((clojure.lang.IFn) (NextPosKey)).invoke(state) })));
        object nextAct = ((clojure.lang.IFn) (NextActKey)).invoke(state);
        object savedWithAct = (nextAct is bool ? (bool) nextAct : nextAct != null) ? ((clojure.lang.IFn) (AssocVar.getRawRoot())).invoke(saved, NextActKey, ((clojure.lang.IFn) (NextActKey)).invoke(state)) : saved;
        object roundWinnerPos = ((clojure.lang.IFn) (RoundWinnerPosKey)).invoke(state);
        return assoc.invoke(target, nextActKey, nextActValue, nextPosKey, nextPosValue, queueKey, queueValue, savedKey, (roundWinnerPos is bool ? (bool) roundWinnerPos : roundWinnerPos != null) ? ((clojure.lang.IFn) (AssocVar.getRawRoot())).invoke(savedWithAct, RoundWinnerPosKey, ((clojure.lang.IFn) (RoundWinnerPosKey)).invoke(state)) : savedWithAct);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
