/*
 * Lists follow plays for when the leader's cards are a throw, putting the follower's main cards
 * first. Cards that pass the given predicate either feed throw-tree and then tree->possible-cards,
 * or are played outright, with any shortfall made up from the rest of the hand. A filler need is
 * expressed as a :possible map giving a pool and how many to pick from it. The eval step at the
 * end binds the function to its var.
 */
using System.Collections;

public class FollowThrow : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword CardsPoolKey;
    internal static clojure.lang.Keyword PossibleKey;
    internal static clojure.lang.Keyword SelectCountKey;
    internal static clojure.lang.Var ThrowTreeVar;
    internal static clojure.lang.Var TreeToPossibleCardsVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var GreaterThanVar;
    internal static clojure.lang.Var RemoveVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualVar;

    static FollowThrow() {
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        CardsPoolKey = clojure.lang.Keyword.intern((string)null, "cards-pool");
        PossibleKey = clojure.lang.Keyword.intern((string)null, "possible");
        SelectCountKey = clojure.lang.Keyword.intern((string)null, "select-count");
        ThrowTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "throw-tree");
        TreeToPossibleCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "tree->possible-cards");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        RemoveVar = clojure.lang.RT.var("clojure.core", "remove");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public FollowThrow() {
    }

    /// <summary>
    /// Both filter and remove apply isMainCard to the hand, so main and other cards split the hand
    /// between them; wrapping each in a set drops repeated equal cards, and the counts are of
    /// distinct cards.
    /// </summary>
    public override object invoke(object state, object leaderCards, object handCards, object isMainCard) {
        int leaderCount = clojure.lang.RT.count(leaderCards);
        object mainCards = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(isMainCard, handCards));
        int mainCount = clojure.lang.RT.count(mainCards);
        // With more main cards than the leader played, the follower has a choice, which throw-tree
        // builds from the leader's cards and the main cards only.
        if (mainCount > leaderCount) {
            object tree = ((clojure.lang.IFn)ThrowTreeVar.getRawRoot()).invoke(state, leaderCards, mainCards);
            return ((clojure.lang.IFn)TreeToPossibleCardsVar.getRawRoot()).invoke(tree);
        }
        // A hand of exactly the leader's size must be played whole, whichever cards in it are
        // main.
        if (clojure.lang.RT.count(handCards) == leaderCount) {
            return clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(CardsKey, handCards));
        }
        // Otherwise every main card is played and the rest is filled from the other cards. E.g.
        // leader 4 cards, hand 7 with 2 main: the play holds those 2 and asks for 4 − 2 = 2 more,
        // picked from the 5 others. With mainCount equal to leaderCount, select-count is 0.
        object otherCards = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)RemoveVar.getRawRoot()).invoke(isMainCard, handCards));
        clojure.lang.IPersistentMap possible = clojure.lang.RT.mapUniqueKeys(CardsPoolKey, otherCards, SelectCountKey, leaderCount - mainCount);
        return clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(CardsKey, mainCards, PossibleKey, possible));
    }

    public override bool HasArity(int arity) {
        return arity == 4;
    }
}

namespace nornerio.eqw {
    public static class core_expr_103 {
        public static void eval() {
            // Binds the follow-throw var, so callers reach this instance through its root.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.core", "follow-throw");
            var.bindRoot((object)new FollowThrow());
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "leader-cards"), clojure.lang.Symbol.intern((string)null, "hand-cards"), clojure.lang.Symbol.intern((string)null, "f-main-card?")})}), clojure.lang.Keyword.intern((string)null, "doc"), "首家甩牌时，计算可能的跟牌组合，优先出主牌中匹配的牌型，主牌不够时使用副牌凑数", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1674, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1688, clojure.lang.Keyword.intern((string)null, "end-column"), (object)71}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1674, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
        }
    }
}
