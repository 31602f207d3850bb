/*
 * Tests whether a set of cards forms a run of n consecutive pairs in one suit. PairSequenceCheck
 * first requires half the card count to equal both the number of distinct [suit num] tuples and n.
 * It then requires appear-suit to give a single value across all the cards. Finally it passes the
 * card-rank of each distinct tuple to consecutive-nums?. AppearSuitMapper and CardRankMapper are
 * per-call closures: the caller copies its state into their state field before mapping them, and
 * each passes that state as the first argument to the var it wraps.
 */
using Magic;

public class AppearSuitMapper : clojure.lang.AFunction {
    internal static clojure.lang.Var AppearSuitVar;
    /// <summary>
    /// Game state captured from PairSequenceCheck; it must be set before the mapper is called,
    /// otherwise appear-suit receives nil.
    /// </summary>
    internal object state;

    static AppearSuitMapper() {
        AppearSuitVar = clojure.lang.RT.var("nornerio.eqw.core", "appear-suit");
    }

    public AppearSuitMapper() {
    }

    /// <summary>
    /// One card in, one suit value out; the caller only counts how many distinct values come back.
    /// </summary>
    public override object invoke(object c) {
        return ((clojure.lang.IFn)AppearSuitVar.getRawRoot()).invoke(state, c);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

public class CardRankMapper : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var NthVar;
    internal object state;

    static CardRankMapper() {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        NumKey = clojure.lang.Keyword.intern(null, "num");
        CardRankVar = clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
    }

    public CardRankMapper() {
    }

    /// <summary>
    /// The input is a [suit num] tuple made by juxt, not a card, so it is rebuilt into a {:suit
    /// :num} map before card-rank sees it. Because nth is given a nil default, a missing element
    /// becomes nil instead of throwing.
    /// </summary>
    public override object invoke(object suitAndNum) {
        object suit = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(suitAndNum, 0L, null);
        object num = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(suitAndNum, 1L, null);
        object card = clojure.lang.RT.mapUniqueKeys(SuitKey, suit, NumKey, num);
        return ((clojure.lang.IFn)CardRankVar.getRawRoot()).invoke(state, card);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

public class PairSequenceCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var ConsecutiveNumsVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var JuxtVar;
    internal static clojure.lang.Var DivideVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var AppearSuitVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualsVar;

    static PairSequenceCheck() {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        NumKey = clojure.lang.Keyword.intern(null, "num");
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        CardRankVar = clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ConsecutiveNumsVar = clojure.lang.RT.var("nornerio.eqw.core", "consecutive-nums?");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        JuxtVar = clojure.lang.RT.var("clojure.core", "juxt");
        DivideVar = clojure.lang.RT.var("clojure.core", "/");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        AppearSuitVar = clojure.lang.RT.var("nornerio.eqw.core", "appear-suit");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public PairSequenceCheck() {
    }

    /// <summary>
    /// state is the game state, cards the proposed cards and n the expected number of pairs.
    /// </summary>
    public override object invoke(object state, object cards, object n) {
        object suitAndNum = ((clojure.lang.IFn)JuxtVar.getRawRoot()).invoke(SuitKey, NumKey);
        // Collapses the cards to distinct [suit num] tuples; in a genuine run of pairs, each tuple
        // stands for two cards.
        object distinctCards = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(suitAndNum, cards));

        // Uses Clojure division. 6 cards give 3, but 7 cards give the ratio 7/2, which never
        // equals an integer count, so odd-sized hands fail the next check.
        object halfCount = ((clojure.lang.IFn)DivideVar.getRawRoot()).invoke(clojure.lang.RT.count(cards), 2L);
        // Three-way equality: 6 cards, 3 distinct tuples and n = 3 all agree, while the same cards
        // with n = 2 fail.
        object sizesMatch = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(halfCount, clojure.lang.RT.count(distinctCards), n);
        // Returns the falsy result itself rather than converting it, so the caller's truthiness
        // test sees the same outcome.
        if (!(sizesMatch is bool ? (bool)sizesMatch : sizesMatch != null)) {
            return sizesMatch;
        }

        AppearSuitMapper suitMapper = new AppearSuitMapper();
        suitMapper.state = state;
        // Every card must map to the same appear-suit value. Two or more values fail, and so does
        // an empty hand, which passes the size check with n = 0 but yields no values here.
        object appearSuits = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(suitMapper, cards));
        bool singleSuit = 1L == clojure.lang.RT.count(appearSuits);
        if (!singleSuit) {
            return Magic.Constants.False;
        }

        CardRankMapper rankMapper = new CardRankMapper();
        rankMapper.state = state;
        clojure.lang.IPersistentMap sourceMeta = clojure.lang.RT.mapUniqueKeys(LineKey, 706, ColumnKey, 21, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 706, StartColumnKey, 21, EndLineKey, 706, EndColumnKey, 77));
        // Ranks are computed from the distinct tuples, so each pair contributes one rank. They
        // arrive in set iteration order, not sorted, when consecutive-nums? receives them. The
        // attached metadata records only the source location.
        object ranks = ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(((clojure.lang.IObj)rankMapper).withMeta(sourceMeta), distinctCards);
        return ((clojure.lang.IFn)ConsecutiveNumsVar.getRawRoot()).invoke(ranks);
    }

    /// <summary>
    /// Only arity 3 (state, cards, n) is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) { return false; }
        return true;
    }
}

namespace nornerio.eqw {
    public static class core_expr_51 {
            
        public static void eval() {
        }

    }

}
