/*
 * Processes one player's answer during the hint-main-cards phase that CompensateHintMainCards sets
 * up. A move with :main-count zero adds that move's :pos to the :hinted-no-main set. If
 * :hint-main-cards-queue still holds entries, the first is popped and its :pos becomes :next-pos.
 * Once the queue is empty, the phase keys are removed and the map saved under
 * :after-hint-main-cards is merged back. This restores the earlier :next-pos and any saved
 * :next-act and :round-winner-pos.
 */
using clojure.lang;
public class HintMainCardsAdvance : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Keyword AfterHintMainCardsKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword MainCountKey;
    internal static clojure.lang.Keyword HintMainCardsQueueKey;
    internal static clojure.lang.Keyword HintedNoMainKey;
    internal static clojure.lang.Keyword NextActKey;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var MergeVar;
    internal static clojure.lang.Var RestVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var FnilVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var DissocVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var VecVar;
    static HintMainCardsAdvance() {
        NextPosKey = clojure.lang.Keyword.intern((string)null, "next-pos");
        AfterHintMainCardsKey = clojure.lang.Keyword.intern((string)null, "after-hint-main-cards");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        MainCountKey = clojure.lang.Keyword.intern((string)null, "main-count");
        HintMainCardsQueueKey = clojure.lang.Keyword.intern((string)null, "hint-main-cards-queue");
        HintedNoMainKey = clojure.lang.Keyword.intern((string)null, "hinted-no-main");
        NextActKey = clojure.lang.Keyword.intern((string)null, "next-act");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        FnilVar = clojure.lang.RT.var("clojure.core", "fnil");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        DissocVar = clojure.lang.RT.var("clojure.core", "dissoc");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        VecVar = clojure.lang.RT.var("clojure.core", "vec");
    }
    public HintMainCardsAdvance() {
    }
    public override object invoke(object stateArg, object moveArg) {
        object stateInput = stateArg;
        object stateIsSeq = ((clojure.lang.IFn) (SeqPredicateVar.getRawRoot())).invoke(stateInput);
        object stateMap = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq) (((clojure.lang.IFn) (SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq) (stateInput)))))) : stateInput;
        object state = stateMap;
        // Both values are read from the converted map before any update. afterHint is the snapshot
        // to restore when the queue is empty.
        var queue = clojure.lang.RT.get(stateMap, HintMainCardsQueueKey);
        var afterHint = clojure.lang.RT.get(stateMap, AfterHintMainCardsKey);
        object moveInput = moveArg;
        object moveIsSeq = ((clojure.lang.IFn) (SeqPredicateVar.getRawRoot())).invoke(moveInput);
        object moveMap = (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq) (((clojure.lang.IFn) (SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq) (moveInput)))))) : moveInput;
        var pos = clojure.lang.RT.get(moveMap, PosKey);
        var mainCount = clojure.lang.RT.get(moveMap, MainCountKey);
        // fnil substitutes an empty set for a missing :hinted-no-main, so the first zero answer
        // creates the set, and duplicate positions collapse into one entry. A non-zero count
        // leaves the state as it was.
        object updated = clojure.lang.Numbers.isZero(mainCount) ? ((clojure.lang.IFn) (UpdateVar.getRawRoot())).invoke(state, HintedNoMainKey, ((clojure.lang.IFn) (FnilVar.getRawRoot())).invoke(ConjVar.getRawRoot(), clojure.lang.PersistentHashSet.EMPTY), pos) : state;
        object pending = queue;
        // seq returns nil for an empty or missing queue, and that nil decides between popping the
        // queue and restoring the snapshot.
        object pendingSeq = ((clojure.lang.IFn) (SeqVar.getRawRoot())).invoke(pending);
        // Example: queue [{:pos 1} {:pos 2}] returns queue [{:pos 2}] with :next-pos 1; a later
        // call with queue [] drops the phase keys and merges the snapshot. vec keeps the remaining
        // queue a vector. Because :next-act is dissoc'd before the merge, it survives only if the
        // snapshot carried it.
        return ((pendingSeq is bool ? (bool) pendingSeq : pendingSeq != null) ? ((clojure.lang.IFn) (AssocVar.getRawRoot())).invoke(updated, HintMainCardsQueueKey, ((clojure.lang.IFn) (VecVar.getRawRoot())).invoke(((clojure.lang.IFn) (RestVar.getRawRoot())).invoke(pending)), NextPosKey, ((clojure.lang.IFn) (PosKey)).invoke(((clojure.lang.IFn) (FirstVar.getRawRoot())).invoke(pending))) : ((clojure.lang.IFn) (MergeVar.getRawRoot())).invoke(((clojure.lang.IFn) (DissocVar.getRawRoot())).invoke(updated, HintMainCardsQueueKey, AfterHintMainCardsKey, NextActKey), afterHint));
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
