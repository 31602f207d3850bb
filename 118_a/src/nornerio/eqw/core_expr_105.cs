/*
 * Computes the possible ways to follow a lead, based on the suit that the leader's first card
 * appears as. When the hand size equals the lead size, the whole hand is returned. A lead whose
 * cards-type is :throw goes to follow-throw with a main-card? predicate. Otherwise the hand's
 * cards of the led suit decide between expanding a cards-type-tree with tree->possible-cards and
 * playing those suit cards, topped up from the rest of the hand. Two small closures carry state
 * into the filtering calls, and their fields must be set before they are handed over.
 */
using System.Collections;

public class PossibleFollow : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword CardsPoolKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword ThrowKey;
    internal static clojure.lang.Keyword PossibleKey;
    internal static clojure.lang.Keyword SelectCountKey;
    internal static clojure.lang.Var TreeToPossibleCardsVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var FollowThrowVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var CardsTypeVar;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var CardsTypeTreeVar;
    internal static clojure.lang.Var RemoveVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var AppearSuitVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualVar;
    internal static clojure.lang.Var LessThanVar;

    static PossibleFollow() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        CardsPoolKey = clojure.lang.Keyword.intern((string)null, "cards-pool");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        ThrowKey = clojure.lang.Keyword.intern((string)null, "throw");
        PossibleKey = clojure.lang.Keyword.intern((string)null, "possible");
        SelectCountKey = clojure.lang.Keyword.intern((string)null, "select-count");
        TreeToPossibleCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "tree->possible-cards");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        FollowThrowVar = clojure.lang.RT.var("nornerio.eqw.core", "follow-throw");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        CardsTypeVar = clojure.lang.RT.var("nornerio.eqw.core", "cards-type");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        CardsTypeTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "cards-type-tree");
        RemoveVar = clojure.lang.RT.var("clojure.core", "remove");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        AppearSuitVar = clojure.lang.RT.var("nornerio.eqw.core", "appear-suit");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualVar = clojure.lang.RT.var("clojure.core", "=");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
    }

    public PossibleFollow() {
    }

    /// <summary>
    /// The size check comes first, so a hand the same size as the lead skips the suit and type
    /// lookups; the result is then one map holding all the hand cards.
    /// </summary>
    public override object invoke(object state, object leaderCards, object handCards) {
        if (clojure.lang.RT.count(leaderCards) == clojure.lang.RT.count(handCards)) {
            return clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(CardsKey, handCards));
        }
        // Only the first leader card decides the led suit; the other leader cards are not checked.
        object leaderSuit = ((clojure.lang.IFn)AppearSuitVar.getRawRoot()).invoke(state, ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(leaderCards));
        int leaderCount = clojure.lang.RT.count(leaderCards);
        // The matcher's fields are assigned right after construction and before filter sees it,
        // since its invoke reads both.
        SuitMatcher matcher = new SuitMatcher();
        matcher.LeaderSuit = leaderSuit;
        matcher.state = state;
        clojure.lang.IPersistentMap meta = clojure.lang.RT.mapUniqueKeys(
            LineKey, 1713,
            ColumnKey, 41,
            SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 1713, StartColumnKey, 41, EndLineKey, 1713, EndColumnKey, 92));
        // The set removes duplicates, so suitCount below counts distinct cards of the led suit.
        object suitCards = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(((clojure.lang.IObj)matcher).withMeta(meta), handCards));
        object cardsType = ((clojure.lang.IFn)CardsTypeVar.getRawRoot()).invoke(state, leaderCards);
        // A :throw lead skips the suit-based logic: follow-throw receives a predicate closing over
        // state and splits the hand into main and other cards itself.
        object isThrow = ((clojure.lang.IFn)EqualVar.getRawRoot()).invoke(ThrowKey, cardsType);
        if (clojure.lang.RT.booleanCast(isThrow)) {
            MainCardPredicate2 isMainCard = new MainCardPredicate2();
            isMainCard.state = state;
            return ((clojure.lang.IFn)FollowThrowVar.getRawRoot()).invoke(state, leaderCards, handCards, isMainCard);
        }
        int suitCount = clojure.lang.RT.count(suitCards);
        // More suit cards than the lead leaves a choice, so cards-type-tree builds options of the
        // lead's cards-type from the suit cards alone.
        if (suitCount > leaderCount) {
            object tree = ((clojure.lang.IFn)CardsTypeTreeVar.getRawRoot()).invoke(state, cardsType, suitCards);
            return ((clojure.lang.IFn)TreeToPossibleCardsVar.getRawRoot()).invoke(tree);
        }
        // With exactly as many suit cards as the lead, this single map is the answer; e.g. a lead
        // of 2 and a hand with 2 suit cards among 5 gives one map whose :cards is that pair.
        object possible = clojure.lang.RT.mapUniqueKeys(CardsKey, suitCards);
        if (suitCount < leaderCount) {
            // Using the set as remove's predicate drops every hand card it contains. E.g. lead 3,
            // 1 suit card, hand 6: cards-pool holds the other 5 and select-count is 3 − 1 = 2.
            object otherCards = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)RemoveVar.getRawRoot()).invoke(suitCards, handCards));
            possible = ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(possible, PossibleKey, clojure.lang.RT.mapUniqueKeys(CardsPoolKey, otherCards, SelectCountKey, leaderCount - suitCount));
        }
        return clojure.lang.RT.vector(possible);
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

/// <summary>
/// Predicate that tests whether a card appears as the led suit; = compares values, so equal suit
/// values match even when they are different objects.
/// </summary>
public class SuitMatcher : clojure.lang.AFunction {
    internal static clojure.lang.Var AppearSuitVar;
    internal static clojure.lang.Var EqualVar;
    internal object LeaderSuit;
    internal object state;

    static SuitMatcher() {
        AppearSuitVar = clojure.lang.RT.var("nornerio.eqw.core", "appear-suit");
        EqualVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public SuitMatcher() {
    }

    public override object invoke(object card) {
        // appear-suit is looked up on every call, so the suit compared follows the var's current
        // binding.
        object suit = ((clojure.lang.IFn)AppearSuitVar.getRawRoot()).invoke(state, card);
        return ((clojure.lang.IFn)EqualVar.getRawRoot()).invoke(LeaderSuit, suit);
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

/// <summary>
/// Closes over state so that main-card? can be passed where a one-argument predicate is expected,
/// as follow-throw's filter and remove need.
/// </summary>
public class MainCardPredicate2 : clojure.lang.AFunction {
    internal static clojure.lang.Var MainCardVar;
    internal object state;

    static MainCardPredicate2() {
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
    }

    public MainCardPredicate2() {
    }

    public override object invoke(object card) {
        return ((clojure.lang.IFn)MainCardVar.getRawRoot()).invoke(state, card);
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

namespace nornerio.eqw {
    public static class core_expr_105 {
        public static void eval() {
            // Registers the function under possible-follow; its arglist metadata lists state,
            // leader-cards and hand-cards.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.core", "possible-follow");
            var.bindRoot((object)new PossibleFollow());
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "leader-cards"), clojure.lang.Symbol.intern((string)null, "hand-cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "可能的跟牌情况", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1706, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1724, clojure.lang.Keyword.intern((string)null, "end-column"), (object)46}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1706, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
        }
    }
}
