/*
 * Computes per-player main-card statistics from the game state. PlayerMainCardInfoFunction reads
 * :player-cards from the state and maps PlayerStatsMapper over it with map-indexed, so each hand's
 * index becomes its :pos. For each hand, PlayerStatsMapper counts all the cards and keeps the ones
 * main-card? accepts through MainCardPredicate. It then groups those by [suit num], counts the
 * groups of exactly two with PairCountPredicate, and marks hands that has-unknown-cards? flags
 * with :unknown? true. Both mapper classes keep the state in a field that must be filled before
 * they are invoked. core_expr_45 binds the function as nornerio.eqw.core/players-main-card-info.
 */
using Magic;

public class MainCardPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Var MainCardVar;
    /// <summary>
    /// Game state passed as main-card?'s first argument; if it is left unset, main-card? receives
    /// nil.
    /// </summary>
    internal object state;

    static MainCardPredicate() {
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
    }

    public MainCardPredicate() {
    }

    /// <summary>
    /// The truthiness of main-card?'s result decides whether filter keeps the card.
    /// </summary>
    public override object invoke(object c) {
        return ((clojure.lang.IFn)MainCardVar.getRawRoot()).invoke(state, c);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

public class PairCountPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualsVar;

    static PairCountPredicate() {
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public PairCountPredicate() {
    }

    /// <summary>
    /// Receives one group of identical [suit num] main cards. Exactly two counts as a pair, so
    /// three identical main cards add nothing to the pair count.
    /// </summary>
    public bool invokeTyped(object group) {
        return 2L == clojure.lang.RT.count(group);
    }

    /// <summary>
    /// Boxed form for filter, returning the Magic boolean constants.
    /// </summary>
    public override object invoke(object group) {
        return invokeTyped(group) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

public class PlayerStatsMapper : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Keyword MainPairCountKey;
    internal static clojure.lang.Keyword UnknownKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword MainCountKey;
    internal static clojure.lang.Keyword CountKey;
    internal static clojure.lang.Var GroupByVar;
    internal static clojure.lang.Var JuxtVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var HasUnknownCardsVar;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualsVar;
    /// <summary>
    /// Game state copied in by PlayerMainCardInfoFunction and passed on to each new
    /// MainCardPredicate.
    /// </summary>
    internal object state;

    static PlayerStatsMapper() {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        NumKey = clojure.lang.Keyword.intern(null, "num");
        MainPairCountKey = clojure.lang.Keyword.intern(null, "main-pair-count");
        UnknownKey = clojure.lang.Keyword.intern(null, "unknown?");
        PosKey = clojure.lang.Keyword.intern(null, "pos");
        MainCountKey = clojure.lang.Keyword.intern(null, "main-count");
        CountKey = clojure.lang.Keyword.intern(null, "count");
        GroupByVar = clojure.lang.RT.var("clojure.core", "group-by");
        JuxtVar = clojure.lang.RT.var("clojure.core", "juxt");
        ValsVar = clojure.lang.RT.var("clojure.core", "vals");
        HasUnknownCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "has-unknown-cards?");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public PlayerStatsMapper() {
    }

    /// <summary>
    /// map-indexed calls this as (index, hand), so pos is the zero-based player position and cards
    /// is that player's hand.
    /// </summary>
    public override object invoke(object pos, object cards) {
        // Evaluated on the whole hand, main and non-main cards alike.
        object hasUnknown = ((clojure.lang.IFn)HasUnknownCardsVar.getRawRoot()).invoke(cards);

        MainCardPredicate isMainCard = new MainCardPredicate();
        isMainCard.state = state;
        // A fresh predicate on each call carries this mapper's state. filter is lazy, but the
        // count calls below force it.
        object mainCards = ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(isMainCard, cards);

        object suitAndNum = ((clojure.lang.IFn)JuxtVar.getRawRoot()).invoke(SuitKey, NumKey);
        // vals of the group map is a seq of card vectors, one per distinct [suit num] among the
        // main cards. With no main cards it is nil, which filter and count treat as empty.
        object groups = ((clojure.lang.IFn)ValsVar.getRawRoot()).invoke(((clojure.lang.IFn)GroupByVar.getRawRoot()).invoke(suitAndNum, mainCards));
        // Example: main cards hearts 5, hearts 5, hearts 6, spades 2 and spades 2 form groups of
        // 2, 1 and 2, so mainPairCount is 2.
        int mainPairCount = clojure.lang.RT.count(((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new PairCountPredicate(), groups));

        // Example: a 10-card hand with the 5 main cards above, at index 0, yields {:pos 0 :count
        // 10 :main-count 5 :main-pair-count 2}. An empty hand gives 0 for every count.
        clojure.lang.IPersistentMap info = clojure.lang.RT.mapUniqueKeys(PosKey, pos, CountKey, clojure.lang.RT.count(cards), MainCountKey, clojure.lang.RT.count(mainCards), MainPairCountKey, mainPairCount);
        // :unknown? is added only when the check is truthy. Otherwise the key is absent rather
        // than false, so readers must test for presence or truthiness.
        if (hasUnknown is bool ? (bool)hasUnknown : hasUnknown != null) {
            return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(info, UnknownKey, Magic.Constants.True);
        }
        return info;
    }

    public override bool HasArity(int arity) {
        if (arity != 2) { return false; }
        return true;
    }
}

public class PlayerMainCardInfoFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Keyword MainPairCountKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword UnknownKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword MainCountKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword PlayerCardsKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword CountKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var GroupByVar;
    internal static clojure.lang.Var JuxtVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var HasUnknownCardsVar;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var MapIndexedVar;

    static PlayerMainCardInfoFunction() {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        NumKey = clojure.lang.Keyword.intern(null, "num");
        MainPairCountKey = clojure.lang.Keyword.intern(null, "main-pair-count");
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        UnknownKey = clojure.lang.Keyword.intern(null, "unknown?");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        PosKey = clojure.lang.Keyword.intern(null, "pos");
        MainCountKey = clojure.lang.Keyword.intern(null, "main-count");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        PlayerCardsKey = clojure.lang.Keyword.intern(null, "player-cards");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        CountKey = clojure.lang.Keyword.intern(null, "count");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        GroupByVar = clojure.lang.RT.var("clojure.core", "group-by");
        JuxtVar = clojure.lang.RT.var("clojure.core", "juxt");
        ValsVar = clojure.lang.RT.var("clojure.core", "vals");
        HasUnknownCardsVar = clojure.lang.RT.var("nornerio.eqw.core", "has-unknown-cards?");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        MapIndexedVar = clojure.lang.RT.var("clojure.core", "map-indexed");
    }

    public PlayerMainCardInfoFunction() {
    }

    /// <summary>
    /// stateArg is either a map or a seq of alternating keys and values. The seq case is turned
    /// into a hash map first, as map destructuring does, so both forms reach the same lookup.
    /// </summary>
    public override object invoke(object stateArg) {
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(stateArg);
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(stateArg))
            : stateArg;
        // If :player-cards is missing, playerCards is nil and the result is empty.
        object playerCards = clojure.lang.RT.get(state, PlayerCardsKey);

        // One mapper is built per call and shared by every player, so all players see the same
        // state.
        PlayerStatsMapper statsMapper = new PlayerStatsMapper();
        statsMapper.state = state;
        // Source-location metadata only; it does not change what the mapper computes.
        clojure.lang.IPersistentMap sourceMeta = clojure.lang.RT.mapUniqueKeys(LineKey, 603, ColumnKey, 10, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 603, StartColumnKey, 10, EndLineKey, 615, EndColumnKey, 49));
        object mapper = ((clojure.lang.IObj)statsMapper).withMeta(sourceMeta);

        // map-indexed is lazy, so main-card? and has-unknown-cards? run only as the result is
        // consumed, against the state captured here.
        return ((clojure.lang.IFn)MapIndexedVar.getRawRoot()).invoke(mapper, playerCards);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

namespace nornerio.eqw {
    public static class core_expr_45 {
            
        public static void eval() {
            // Binds the root before attaching metadata. Its arglists document the {:keys
            // [player-cards] :as state} argument form, and its doc string shows an example result.
            var __V = clojure.lang.RT.var( "nornerio.eqw.core", "players-main-card-info");
            __V.bindRoot( new PlayerMainCardInfoFunction() );
            __V.setMeta( ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create( new object[] { (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( (clojure.lang.APersistentMap) ( clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "player-cards") ) ), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state") ) ) ) ) } ), clojure.lang.Keyword.intern(null, "doc"), "计算每个玩家的主牌统计信息。\n   返回 [{:pos 0 :count 10 :main-count 5 :main-pair-count 2} ...]\n   - :count 总牌数\n   - :main-count 主牌数\n   - :main-pair-count 主牌对子数（按花色+点数分组，恰好2张的组数）", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 594, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 615, clojure.lang.Keyword.intern(null, "end-column"), 52 ) ), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 594, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" ) ) );
        }

    }

}
