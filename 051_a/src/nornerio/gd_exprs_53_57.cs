/*
 * Turns a hand's candidate moves into concrete, ordered moves, and sets up the advance multimethod
 * with its :flop step. instantiate-moves passes possibleMoves through MatchToEnumFn with keep,
 * orders the survivors with sort-moves, may drop weaker duplicate combinations through
 * retain-larger-moves, then maps sort-cards-in-move over the rest. Each function class resolves
 * its Vars once but reads their roots at call time, so the eval methods binding sort-moves and
 * retain-larger-moves must run before instantiate-moves is called. gd_expr_56.eval must run before
 * gd_expr_57.eval and the Register methods, because they cast the advance root to MultiFn.
 */
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using Magic.Runtime;
using clojure.lang;

/// <summary>
/// Two-argument function bound as sort-moves; it orders moves by the key that a MoveStrengthFn
/// built with the rules returns, with the largest key first.
/// </summary>
public class SortMovesFn : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword ReplaceKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ActKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayKey;
    internal static Var SortByVar;
    internal static Var FirstVar;
    internal static Var StrengthOrderPointVar;
    internal static Var NegativeStrengthVar;
    internal static Var CardsToCombisVar;
    internal static Var SeqVar;
    internal static Var ReverseVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    /// <summary>
    /// Keywords are interned and Vars looked up once per class. RT.var interns a missing Var, so
    /// this works before the target namespaces bind them, and each root is read only when invoke
    /// runs.
    /// </summary>
    static SortMovesFn() {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        ReplaceKey = Keyword.intern((string)null, "replace");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ActKey = Keyword.intern((string)null, "act");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        CombiTypeKey = Keyword.intern((string)null, "combi-type");
        CardsKey = Keyword.intern((string)null, "cards");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayKey = Keyword.intern((string)null, "play");
        SortByVar = RT.var("clojure.core", "sort-by");
        FirstVar = RT.var("clojure.core", "first");
        StrengthOrderPointVar = RT.var("nornerio.gd.combination", "strength-order-point");
        NegativeStrengthVar = RT.var("nornerio.gd.combination", "-strength");
        CardsToCombisVar = RT.var("nornerio.gd.combination", "cards->combis");
        SeqVar = RT.var("clojure.core", "seq");
        ReverseVar = RT.var("clojure.core", "reverse");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public SortMovesFn() { }
    /// <summary>
    /// Sorts ascending with sort-by, then reverses to get descending order; e.g. keys 2, 5, 3 sort
    /// to 2, 3, 5 and come back as 5, 3, 2. sort-by is stable, so the reversal also flips the
    /// relative order of moves whose keys are equal.
    /// </summary>
    public override object invoke(object rules, object moves) {
        var reverse = (IFn)SortMovesFn.ReverseVar.getRawRoot();
        var sortBy = (IFn)SortMovesFn.SortByVar.getRawRoot();
        // A fresh key function is built on every call to carry this call's rules, and rules must
        // be assigned before sort-by calls it.
        var strengthFn = new MoveStrengthFn();
        strengthFn.rules = rules;
        // withMeta only attaches line and source-span metadata, and the wrapped function still
        // computes the key. Both sort-by and reverse are eager, so the whole input is realized
        // here, and an empty or null moves gives an empty seq.
        return reverse.invoke(sortBy.invoke(strengthFn.withMeta(RT.mapUniqueKeys(new object[] { SortMovesFn.LineKey, 686, SortMovesFn.ColumnKey, 17, SortMovesFn.SourceSpanKey, RT.mapUniqueKeys(new object[] { SortMovesFn.StartLineKey, 686, SortMovesFn.StartColumnKey, 17, SortMovesFn.EndLineKey, 692, SortMovesFn.EndColumnKey, 23 }) })), moves));
    }
    /// <summary>
    /// Only two-argument calls are advertised, matching invoke(rules, moves).
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio
{
    public static class gd_expr_53
    {
        /// <summary>
        /// Binds the root of nornerio.gd/sort-moves to a SortMovesFn. InstantiateMovesFn reads that
        /// root each time it is invoked, so this must run before it.
        /// </summary>
        public static void eval()
        {
            var v = clojure.lang.RT.var("nornerio.gd", "sort-moves");
            v.bindRoot((object)new SortMovesFn());
            // setMeta replaces the whole metadata map (arglists, doc, source span, file), so any
            // metadata set on the var earlier is lost.
            v.setMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((IList)new object[1] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "rules"), (object)clojure.lang.Symbol.intern((string)null, "moves")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"对一组枚举型move进行排序，按牌型组合的强度大小从大到小排序，只对有牌型组合的:play动作做排序", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)683, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)694, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)16), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)683, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
        }
    }
}
/// <summary>
/// Reducing step for retain-larger-moves. The accumulator is a two-element vector holding a set of
/// recorded [card-set combi-type] keys and a vector of kept moves.
/// </summary>
public class MoveComboFn : AFunction {
    internal static Keyword ActKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword CardsKey;
    internal static Keyword PlayKey;
    internal static Var NthVar;
    internal static Var SetVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var ConjVar;
    static MoveComboFn() {
        ActKey = Keyword.intern((string)null, "act");
        CombiTypeKey = Keyword.intern((string)null, "combi-type");
        CardsKey = Keyword.intern((string)null, "cards");
        PlayKey = Keyword.intern((string)null, "play");
        NthVar = RT.var("clojure.core", "nth");
        SetVar = RT.var("clojure.core", "set");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public MoveComboFn() { }
    /// <summary>
    /// Returns a new accumulator and never changes the old one. nth with a null default yields null
    /// for a missing slot instead of throwing.
    /// </summary>
    public APersistentVector invokeTyped(object acc, object move) {
        var nth = (IFn)MoveComboFn.NthVar.getRawRoot();
        object recordedKeys = nth.invoke(acc, 0L, (object)null);
        object ret = nth.invoke(acc, 1L, (object)null);
        object isSeq = ((IFn)MoveComboFn.IsSeqVar.getRawRoot()).invoke(move);
        // A move given as a seq is read as alternating keys and values and built into a hash map,
        // as map destructuring does. Any other move is used as is, and this map form is what gets
        // kept.
        object moveMap = (((isSeq is bool ? (bool)isSeq : isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)MoveComboFn.SeqVar.getRawRoot()).invoke((object)(ISeq)move)) : move);
        object act = RT.get(moveMap, (object)MoveComboFn.ActKey);
        object cards = RT.get(moveMap, (object)MoveComboFn.CardsKey);
        object combiType = RT.get(moveMap, (object)MoveComboFn.CombiTypeKey);
        object isPlay = ((IFn)MoveComboFn.EqualsVar.getRawRoot()).invoke(act, (object)MoveComboFn.PlayKey);
        // A move whose :act is not :play is always appended, with no deduplication and no change
        // to the recorded keys.
        if (!(isPlay is bool ? (bool)isPlay : isPlay != null)) {
            return (APersistentVector)RT.vector(new object[] { recordedKeys, ((IFn)MoveComboFn.ConjVar.getRawRoot()).invoke(ret, moveMap) });
        }
        else {
            // Cards become a set, so order and repeats don't matter: [a b] and [b a] give the same
            // key, and so do [a a] and [a].
            var onlyCards = ((IFn)MoveComboFn.SetVar.getRawRoot()).invoke(cards);
            // The set is called as a function and returns the stored element or null. A found key
            // is a vector and is never falsy, so null means the key is new.
            var recorded = ((IFn)recordedKeys).invoke(RT.vector(new object[] { onlyCards, combiType }));
            // A repeated key returns the accumulator's contents unchanged, so the first move with
            // that key wins. A new key is added to the set and its move is appended. E.g. moves A
            // then B, both with cards {a b} and :t1, keep only A, while C with {a b} and :t2 is
            // kept.
            return (((recorded is bool ? (bool)recorded : recorded != null)) ? (APersistentVector)RT.vector(new object[] { recordedKeys, ret }) : (APersistentVector)RT.vector(new object[] { ((IFn)MoveComboFn.ConjVar.getRawRoot()).invoke(recordedKeys, RT.vector(new object[] { onlyCards, combiType })), ((IFn)MoveComboFn.ConjVar.getRawRoot()).invoke(ret, moveMap) }));
        }
    }

    /// <summary>
    /// Untyped entry point called by reduce; it delegates to invokeTyped.
    /// </summary>
    public override object invoke(object acc, object move) {
        return invokeTyped(acc, move);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// One-argument function bound as retain-larger-moves.
/// </summary>
public class LargestMoveFn : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ActKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayKey;
    internal static Var NthVar;
    internal static Var SetVar;
    internal static Var ReduceVar;
    internal static Var LastVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var ConjVar;
    static LargestMoveFn() {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ActKey = Keyword.intern((string)null, "act");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        CombiTypeKey = Keyword.intern((string)null, "combi-type");
        CardsKey = Keyword.intern((string)null, "cards");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayKey = Keyword.intern((string)null, "play");
        NthVar = RT.var("clojure.core", "nth");
        SetVar = RT.var("clojure.core", "set");
        ReduceVar = RT.var("clojure.core", "reduce");
        LastVar = RT.var("clojure.core", "last");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public LargestMoveFn() { }
    /// <summary>
    /// Reduces moves with MoveComboFn from [#{} []] and returns the last slot, the vector of kept
    /// moves. An empty or null moves gives the initial empty vector. Because the first move per key
    /// survives, the input must be ordered strongest first, as sort-moves produces, for the kept
    /// move to be the strongest.
    /// </summary>
    public override object invoke(object moves) {
        return ((IFn)LargestMoveFn.LastVar.getRawRoot()).invoke(((IFn)LargestMoveFn.ReduceVar.getRawRoot()).invoke(new MoveComboFn().withMeta(RT.mapUniqueKeys(new object[] { LargestMoveFn.LineKey, 701, LargestMoveFn.ColumnKey, 17, LargestMoveFn.SourceSpanKey, RT.mapUniqueKeys(new object[] { LargestMoveFn.StartLineKey, 701, LargestMoveFn.StartColumnKey, 17, LargestMoveFn.EndLineKey, 708, LargestMoveFn.EndColumnKey, 63 }) })), (object)RT.vector(new object[] { PersistentHashSet.EMPTY, PersistentVector.EMPTY }), moves));
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
namespace nornerio
{
    /* (clojure.core/defn retain-larger-moves "一组枚举型move中，同一组牌里包含有万能牌，形成同一牌型的多种combi时，保留最大的一个combi所属的move\n  只对有牌型组合的:play动作move做处理，:play以外的动作move全部保留\n  约定传入参数moves已经是按牌型组合强度从大到小排序好的" [moves] (clojure.core/last (clojure.core/reduce (fn [[recorded-keys ret] {act :act, combi-type :combi-type, cards :cards, :as move}] (if-not (clojure.core/= act :play) (clojure.core/conj ret move) (let [only-cards (clojure.core/set cards) combi-move [only-cards combi-type]] (if (contains? recorded-keys combi-move) [recorded-keys ret] [(clojure.core/conj recorded-keys combi-move) (clojure.core/conj ret move)])))) [#{} []] moves))) */
    public static class gd_expr_54
    {
        /// <summary>
        /// Binds retain-larger-moves to a LargestMoveFn and replaces its metadata.
        /// OnlyLargerCombiFn reads this root on each call, so this must run before it.
        /// </summary>
        public static void eval()
        {
            var v = clojure.lang.RT.var("nornerio.gd", "retain-larger-moves");
            v.bindRoot((object)new LargestMoveFn());
            v.setMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((IList)new object[1] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "moves")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"一组枚举型move中，同一组牌里包含有万能牌，形成同一牌型的多种combi时，保留最大的一个combi所属的move\n  只对有牌型组合的:play动作move做处理，:play以外的动作move全部保留\n  约定传入参数moves已经是按牌型组合强度从大到小排序好的", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)696, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)710, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)14), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)696, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
        }
    }
}
/// <summary>
/// Applies retain-larger-moves only when the rules ask for it. The rules field is set per instance
/// and must be assigned before invoke.
/// </summary>
public class OnlyLargerCombiFn : AFunction {
    internal static Keyword OnlyLargerCombiKey;
    internal static Var RetainLargerMovesVar;
    internal object rules;
    static OnlyLargerCombiFn() {
        OnlyLargerCombiKey = Keyword.intern((string)null, "only-larger-combi?");
        RetainLargerMovesVar = RT.var("nornerio.gd", "retain-larger-moves");
    }

    public OnlyLargerCombiFn() { }
    public override object invoke(object moves) {
        // Keyword lookup of :only-larger-combi? in the rules, giving null when rules is null or
        // the key is missing.
        var onlyLarger = ((IFn)OnlyLargerCombiFn.OnlyLargerCombiKey).invoke(rules);
        // A null or false flag returns moves untouched. Any other value, including 0, counts as
        // true and routes through the retain-larger-moves root.
        return ((!(onlyLarger is bool ? (bool)onlyLarger : onlyLarger != null)) ? moves : ((IFn)OnlyLargerCombiFn.RetainLargerMovesVar.getRawRoot()).invoke(moves));
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// keep callback that turns one candidate move into an enumerated move map, or returns null so keep
/// drops it. The caller must set cards, UniversalCards and CardSet first, as InstantiateMovesFn
/// does.
/// </summary>
public class MatchToEnumFn : AFunction {
    internal static Keyword CardsTypeKey;
    internal static Keyword CardsKey;
    internal static Keyword MatchKey;
    internal static Keyword CardsCondKey;
    internal static Var SetVar;
    internal static Var ContainsVar;
    internal static Var MergeVar;
    internal static Var SeqVar;
    internal static Var DissocVar;
    internal static Var MatchTypeToEnumTypeVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    /// <summary>
    /// These fields hold the hand as given, the result of find-universal-cards for that hand, and
    /// the hand as a set. One instance serves every move of a single call.
    /// </summary>
    internal object cards;
    internal object UniversalCards;
    internal object CardSet;
    static MatchToEnumFn() {
        CardsTypeKey = Keyword.intern((string)null, "cards-type");
        CardsKey = Keyword.intern((string)null, "cards");
        MatchKey = Keyword.intern((string)null, "match");
        CardsCondKey = Keyword.intern((string)null, "cards-cond");
        SetVar = RT.var("clojure.core", "set");
        ContainsVar = RT.var("clojure.core", "contains?");
        MergeVar = RT.var("clojure.core", "merge");
        SeqVar = RT.var("clojure.core", "seq");
        DissocVar = RT.var("clojure.core", "dissoc");
        MatchTypeToEnumTypeVar = RT.var("nornerio.gd.combination", "match-type->enum-type");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public MatchToEnumFn() { }
    public override object invoke(object move) {
        object isSeq = ((IFn)MatchToEnumFn.IsSeqVar.getRawRoot()).invoke(move);
        // As in MoveComboFn, a seq move becomes a map, and that map is what gets returned or
        // merged.
        object moveMap = ((!(isSeq is bool ? (bool)isSeq : isSeq != null)) ? move : PersistentHashMap.create((ISeq)((IFn)MatchToEnumFn.SeqVar.getRawRoot()).invoke((object)(ISeq)move)));
        object cardsType = RT.get(moveMap, (object)MatchToEnumFn.CardsTypeKey);
        object isMatch = ((IFn)MatchToEnumFn.EqualsVar.getRawRoot()).invoke(cardsType, (object)MatchToEnumFn.MatchKey);
        // Any :cards-type other than :match, including a missing one, takes the enumerated path.
        if (!(isMatch is bool ? (bool)isMatch : isMatch != null)) {
            object hasCards = ((IFn)MatchToEnumFn.ContainsVar.getRawRoot()).invoke(moveMap, (object)MatchToEnumFn.CardsKey);
            // An enumerated move survives only if it has :cards and its card set equals the whole
            // hand's set. With hand [a b], a move with cards [b a] is kept and one with [a] is
            // dropped, and a move without :cards yields false and is dropped.
            object sameCards = ((hasCards is bool ? (bool)hasCards : hasCards != null) ? ((IFn)MatchToEnumFn.EqualsVar.getRawRoot()).invoke(CardSet, ((IFn)MatchToEnumFn.SetVar.getRawRoot()).invoke(((IFn)MatchToEnumFn.CardsKey).invoke(moveMap))) : hasCards);
            return ((sameCards is bool ? (bool)sameCards : sameCards != null) ? moveMap : null);
        }
        else {
            // A match-type move is expanded against the hand and its universal cards, and a null
            // or false result drops the move.
            object enumMove = ((IFn)MatchToEnumFn.MatchTypeToEnumTypeVar.getRawRoot()).invoke(cards, moveMap, UniversalCards);
            if (!(enumMove is bool ? (bool)enumMove : enumMove != null)) {
                return null;
            }
            else {
                // Removes the matching-only fields :cards-type and :cards-cond, then merges in the
                // enumerated fields. enumMove wins on shared keys.
                return ((IFn)MatchToEnumFn.MergeVar.getRawRoot()).invoke(((IFn)MatchToEnumFn.DissocVar.getRawRoot()).invoke(moveMap, (object)MatchToEnumFn.CardsTypeKey, (object)MatchToEnumFn.CardsCondKey), enumMove);
            }
        }
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Three-argument function bound as instantiate-moves.
/// </summary>
public class InstantiateMovesFn : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword LineKey;
    internal static Keyword CardsKey;
    internal static Keyword OnlyLargerCombiKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword MatchKey;
    internal static Keyword CardsCondKey;
    internal static Var KeepVar;
    internal static Var SetVar;
    internal static Var SortCardsInMoveVar;
    internal static Var ContainsVar;
    internal static Var MergeVar;
    internal static Var RetainLargerMovesVar;
    internal static Var SeqVar;
    internal static Var DissocVar;
    internal static Var MapVar;
    internal static Var MatchTypeToEnumTypeVar;
    internal static Var SortMovesVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var FindUniversalCardsVar;
    static InstantiateMovesFn() {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        CardsTypeKey = Keyword.intern((string)null, "cards-type");
        LineKey = Keyword.intern((string)null, "line");
        CardsKey = Keyword.intern((string)null, "cards");
        OnlyLargerCombiKey = Keyword.intern((string)null, "only-larger-combi?");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        MatchKey = Keyword.intern((string)null, "match");
        CardsCondKey = Keyword.intern((string)null, "cards-cond");
        KeepVar = RT.var("clojure.core", "keep");
        SetVar = RT.var("clojure.core", "set");
        SortCardsInMoveVar = RT.var("nornerio.gd", "sort-cards-in-move");
        ContainsVar = RT.var("clojure.core", "contains?");
        MergeVar = RT.var("clojure.core", "merge");
        RetainLargerMovesVar = RT.var("nornerio.gd", "retain-larger-moves");
        SeqVar = RT.var("clojure.core", "seq");
        DissocVar = RT.var("clojure.core", "dissoc");
        MapVar = RT.var("clojure.core", "map");
        MatchTypeToEnumTypeVar = RT.var("nornerio.gd.combination", "match-type->enum-type");
        SortMovesVar = RT.var("nornerio.gd", "sort-moves");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        FindUniversalCardsVar = RT.var("nornerio.gd.combination", "find-universal-cards");
    }

    public InstantiateMovesFn() { }
    /// <summary>
    /// Runs keep with MatchToEnumFn, then sort-moves, then the optional retain step, then maps
    /// sort-cards-in-move. Sorting must come before retaining, because the retain step keeps the
    /// first move it sees for each key.
    /// </summary>
    public override object invoke(object rules, object possibleMoves, object cards) {
        // The card set and universal cards are computed once per call and shared by every
        // MatchToEnumFn invocation through its fields.
        object cardSet = ((IFn)InstantiateMovesFn.SetVar.getRawRoot()).invoke(cards);
        object universalCards = ((IFn)InstantiateMovesFn.FindUniversalCardsVar.getRawRoot()).invoke(rules, cards);
        var onlyLarger = new OnlyLargerCombiFn();
        onlyLarger.rules = rules;
        IObj retainFn = onlyLarger.withMeta(RT.mapUniqueKeys(new object[] { InstantiateMovesFn.LineKey, 717, InstantiateMovesFn.ColumnKey, 17, InstantiateMovesFn.SourceSpanKey, RT.mapUniqueKeys(new object[] { InstantiateMovesFn.StartLineKey, 717, InstantiateMovesFn.StartColumnKey, 17, InstantiateMovesFn.EndLineKey, 719, InstantiateMovesFn.EndColumnKey, 37 }) }));
        var map = (IFn)InstantiateMovesFn.MapVar.getRawRoot();
        // Var roots are read here at each call, so rebinding sort-moves, sort-cards-in-move or
        // retain-larger-moves affects the next call. All of them must be bound before the first
        // call.
        object sortCardsInMove = InstantiateMovesFn.SortCardsInMoveVar.getRawRoot();
        var retain = (IFn)retainFn;
        var sortMoves = (IFn)InstantiateMovesFn.SortMovesVar.getRawRoot();
        var keep = (IFn)InstantiateMovesFn.KeepVar.getRawRoot();
        var matchToEnum = new MatchToEnumFn();
        matchToEnum.cards = cards;
        matchToEnum.UniversalCards = universalCards;
        matchToEnum.CardSet = cardSet;
        // keep is lazy, but sort-by realizes it inside this call, so every possible move is
        // checked before invoke returns. Only the final map with sort-cards-in-move is deferred
        // until the result is consumed, so its errors surface then.
        return map.invoke(sortCardsInMove, retain.invoke(sortMoves.invoke(rules, keep.invoke(matchToEnum.withMeta(RT.mapUniqueKeys(new object[] { InstantiateMovesFn.LineKey, 721, InstantiateMovesFn.ColumnKey, 17, InstantiateMovesFn.SourceSpanKey, RT.mapUniqueKeys(new object[] { InstantiateMovesFn.StartLineKey, 721, InstantiateMovesFn.StartColumnKey, 17, InstantiateMovesFn.EndLineKey, 726, InstantiateMovesFn.EndColumnKey, 29 }) })), possibleMoves))));
    }
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio
{
    public static class gd_expr_55
    {
        public static void eval()
        {
            var v = clojure.lang.RT.var("nornerio.gd", "instantiate-moves");
            v.bindRoot((object)new InstantiateMovesFn());
            v.setMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((IList)new object[1] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "rules"), (object)clojure.lang.Symbol.intern((string)null, "possible-moves"), (object)clojure.lang.Symbol.intern((string)null, "cards")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"给定一组牌和可能的出牌组合，返回符合条件的枚举型move，包括possible-moves中符合条件的枚举型move和符合条件的匹配型move转化为枚举型的move", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)712, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)729, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)37), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)712, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
        }
    }
}
/// <summary>
/// Dispatch function of the advance multimethod. It ignores the state and returns the move's :act,
/// so each action keyword selects its own method.
/// </summary>
public class ActOfStateFn : AFunction {
    internal static Keyword ActKey;
    static ActOfStateFn() {
        ActKey = Keyword.intern((string)null, "act");
    }

    public ActOfStateFn() { }
    public override object invoke(object _state, object move) {
        // A move without :act yields null. That selects a method registered for null, or else the
        // :default method, and with neither the MultiFn throws.
        return ((IFn)ActOfStateFn.ActKey).invoke(move);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio
{
    /* (clojure.core/defmulti advance "牌局向前演进一步，根据动作分别处理，返回新的游戏状态" :act) */
    public static class gd_expr_56
    {
        /// <summary>
        /// Creates the advance multimethod only when the var's root is not already a MultiFn, so
        /// running this again keeps every method already added. The metadata is reset either way.
        /// </summary>
        public static void eval()
        {
            var v = clojure.lang.RT.var("nornerio.gd", "advance");
            v.setMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"牌局向前演进一步，根据动作分别处理，返回新的游戏状态", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
            var hasRoot = v.hasRoot();
            Var advance;
            // The Register methods and gd_expr_57.eval cast this root to MultiFn, so this must run
            // before any of them.
            if (!(hasRoot && (v.deref() is clojure.lang.MultiFn)))
            {
                advance = clojure.lang.RT.var("nornerio.gd", "advance");
                // Dispatch uses ActOfStateFn, :default as the fallback dispatch value, and the
                // global hierarchy for isa? matching of dispatch values.
                advance.bindRoot((object)new clojure.lang.MultiFn("advance", (IFn)new ActOfStateFn().withMeta(clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "line"), (object)733, (object)clojure.lang.Keyword.intern((string)null, "column"), (object)12, (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)733, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)12, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)733, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)41))), (object)clojure.lang.Keyword.intern((string)null, "default"), (IRef)clojure.lang.RT.var("clojure.core", "global-hierarchy")));
                advance.setMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"牌局向前演进一步，根据动作分别处理，返回新的游戏状态", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
            }
        }
    }
}
/// <summary>
/// advance method for the :flop action. It checks the flop against the rules and hands the next act
/// to the admin position.
/// </summary>
public class FlopAdvanceFn : AFunction {
    internal static Keyword FlopCardsKey;
    internal static Keyword InvalidFlopKey;
    internal static Keyword DeclareLevelKey;
    internal static Keyword OnTurnKey;
    internal static Keyword AdminPosKey;
    internal static Keyword RulesKey;
    internal static Keyword ReasonKey;
    internal static Keyword NextActsKey;
    internal static Var MergeVar;
    internal static Var AssertExVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var VerifyActVar;
    static FlopAdvanceFn() {
        FlopCardsKey = Keyword.intern((string)null, "flop-cards");
        InvalidFlopKey = Keyword.intern((string)null, "invalid-flop");
        DeclareLevelKey = Keyword.intern((string)null, "declare-level");
        OnTurnKey = Keyword.intern((string)null, "on-turn");
        AdminPosKey = Keyword.intern((string)null, "admin-pos");
        RulesKey = Keyword.intern((string)null, "rules");
        ReasonKey = Keyword.intern((string)null, "reason");
        NextActsKey = Keyword.intern((string)null, "next-acts");
        MergeVar = RT.var("clojure.core", "merge");
        AssertExVar = RT.var("nornerio.gd", "assert-ex");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        VerifyActVar = RT.var("nornerio.gd", "verify-act");
    }

    public FlopAdvanceFn() { }
    /* (clojure.core/defmethod advance :flop [state {:as move, flop-cards :flop-cards}] (verify-act state move) (assert-ex (= flop-cards (:flop-cards (:rules state))) {:reason :invalid-flop, :flop-cards flop-cards}) (clojure.core/merge state {:on-turn [move], :next-acts {(:admin-pos (:rules state)) [:declare-level]}})) */
    public override object invoke(object state, object move) {
        // verify-act and assert-ex run first and their return values are discarded, so they can
        // stop the step only by throwing. verify-act receives the map form of the move.
        var isSeq = ((IFn)FlopAdvanceFn.IsSeqVar.getRawRoot()).invoke(move);
        var moveMap = ((!(isSeq is bool ? (bool)isSeq : isSeq != null)) ? move : PersistentHashMap.create((ISeq)((IFn)FlopAdvanceFn.SeqVar.getRawRoot()).invoke((object)(ISeq)move)));
        // flop-cards is compared with = against (:flop-cards (:rules state)). For vectors and
        // lists that comparison is order-sensitive, so [a b] does not equal [b a].
        var flopCards = RT.get(moveMap, (object)FlopAdvanceFn.FlopCardsKey);
        ((IFn)FlopAdvanceFn.VerifyActVar.getRawRoot()).invoke(state, moveMap);
        ((IFn)FlopAdvanceFn.AssertExVar.getRawRoot()).invoke(((IFn)FlopAdvanceFn.EqualsVar.getRawRoot()).invoke(flopCards, (object)((IFn)FlopAdvanceFn.FlopCardsKey).invoke((object)((IFn)FlopAdvanceFn.RulesKey).invoke(state))), (object)RT.mapUniqueKeys(new object[] { FlopAdvanceFn.ReasonKey, FlopAdvanceFn.InvalidFlopKey, FlopAdvanceFn.FlopCardsKey, flopCards }));
        // merge keeps every other key of state. It replaces :on-turn with a vector holding only
        // this move, and :next-acts with a map that gives the rules' :admin-pos the single act
        // :declare-level, dropping earlier entries; e.g. admin-pos 2 gives {2 [:declare-level]}.
        return ((IFn)FlopAdvanceFn.MergeVar.getRawRoot()).invoke(state, RT.mapUniqueKeys(new object[] { FlopAdvanceFn.OnTurnKey, RT.vector(new object[] { moveMap }), FlopAdvanceFn.NextActsKey, RT.mapUniqueKeys(new object[] { ((IFn)FlopAdvanceFn.AdminPosKey).invoke((object)((IFn)FlopAdvanceFn.RulesKey).invoke(state)), RT.vector(new object[] { FlopAdvanceFn.DeclareLevelKey }) }) }));
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio
{
    public static class gd_expr_57
    {
        /// <summary>
        /// Adds FlopAdvanceFn under :flop; addMethod replaces any method already registered for
        /// :flop. The cast needs gd_expr_56.eval to have run first.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)(clojure.lang.RT.var("nornerio.gd", "advance")).getRawRoot()).addMethod((object)Keyword.intern((string)null, "flop"), (IFn)new FlopAdvanceFn());
        }
    }
}
