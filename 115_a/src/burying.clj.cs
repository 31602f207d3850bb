/*
 * Chooses the cards to bury into the bottom and builds the bury actions. Each public entry point
 * is bound to a var in nornerio.eqw.burying by a matching eval class, and the function objects
 * look those vars up again at call time. KoBaseCards splits a hand into tractors, pairs and
 * singles with group-cards-type, then orders the cards: side singles grouped by suit, the
 * remaining singles through sort-cards, then pairs and tractors by descending rank. It keeps the
 * first bottom-cards-num of them. RobotMoveFunction wraps that pick in a bury action, and
 * PossibleMovesFunction describes the choice as a pool plus a count. The small key and predicate
 * classes are created per call and get the game state through a field before they are handed to
 * sort-by, remove or mapcat.
 */
#pragma warning disable 109

/// <summary>
/// Sort key used by sort-cards: a card's rank, plus 100 when the card is not a main card and
/// score-card? accepts it. Because the sort is descending, this lifts such cards above other cards
/// of similar rank.
/// </summary>
public class ScoredRankKey : clojure.lang.AFunction {
    /// <summary>
    /// Vars are resolved once by namespace and name when the class is first used; the function
    /// itself is read from the root on every call, so a later root rebinding of card-rank or the
    /// other vars takes effect here.
    /// </summary>
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var ScoreCardVar;
    internal static clojure.lang.Var AddVar;
    /// <summary>
    /// Game state passed to card-rank and main-card?; SortCardsFunction sets it right after
    /// construction, and it has to be set before invoke runs.
    /// </summary>
    internal object state;
    /// <summary>
    /// Value of the state's :cards-score entry, given to score-card? as its first argument; it is
    /// nil when the state has no such key.
    /// </summary>
    internal object CardsScore;

    static ScoredRankKey() {
        CardRankVar = clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        ScoreCardVar = clojure.lang.RT.var("nornerio.eqw.core", "score-card?");
        AddVar = clojure.lang.RT.var("clojure.core", "+");
    }

    /// <summary>
    /// Computes card-rank, then main-card?, and calls score-card? only for non-main cards; the
    /// returned key is rank plus either 100 or 0.
    /// </summary>
    public override object invoke(object card) {
        clojure.lang.IFn add = (clojure.lang.IFn)AddVar.getRawRoot();
        object card_rank = ((clojure.lang.IFn)CardRankVar.getRawRoot()).invoke(state, card);
        object main_card = ((clojure.lang.IFn)MainCardVar.getRawRoot()).invoke(state, card);
        // Clojure truthiness: a Boolean is taken as is, and any other value counts as true unless
        // it is null.
        bool not_main_card = !((main_card is bool) ? (bool)main_card : main_card != null);
        // For a main card this yields False without calling score-card?, so main cards never get
        // the bonus; for other cards the key depends on what score-card? returns for cards-score
        // and the card.
        object score_card = not_main_card ? (object)((clojure.lang.IFn)ScoreCardVar.getRawRoot()).invoke(CardsScore, card) : not_main_card ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        // Worked example: a non-main card of rank 7 that score-card? accepts gets key 107, and a
        // main card of rank 20 gets key 20, so the first sorts ahead of the second.
        return add.invoke(card_rank, (object)(((score_card is bool) ? (bool)score_card : score_card != null) ? 100L : 0L));
    }

    /// <summary>
    /// Reports that only the one-argument call is supported, as sort-by's key function needs.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Implements sort-cards: takes state and cards and returns the cards ordered by ScoredRankKey from
/// highest to lowest.
/// </summary>
public class SortCardsFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword CardsScoreKeyword;
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var SortByVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var GreaterThanVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var ScoreCardVar;
    internal static clojure.lang.Var AddVar;
    internal static clojure.lang.Var IsSeqVar;

    static SortCardsFunction() {
        StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
        LineKeyword = clojure.lang.Keyword.intern(null, "line");
        EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
        CardsScoreKeyword = clojure.lang.Keyword.intern(null, "cards-score");
        CardRankVar = clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
        SortByVar = clojure.lang.RT.var("clojure.core", "sort-by");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        ScoreCardVar = clojure.lang.RT.var("nornerio.eqw.core", "score-card?");
        AddVar = clojure.lang.RT.var("clojure.core", "+");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    /// <summary>
    /// The state argument is destructured the way a map argument is in Clojure, :cards-score is
    /// read from it, and a fresh key object carrying both values is handed to sort-by.
    /// </summary>
    public override object invoke(object state_arg, object cards) {
        object state_value = state_arg;
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state_value);
        // A state given as a seq of alternating keys and values is turned into a hash map, and an
        // empty seq gives an empty map; a map or nil is used unchanged.
        object state_map = ((is_seq is bool) ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)state_value)) : (object)state_value;
        object state = state_map;
        // RT.get gives nil both for a missing key and for a nil state, so score-card? may receive
        // nil.
        object cards_score = clojure.lang.RT.get(state_map, CardsScoreKeyword);
        clojure.lang.IFn sort_by = (clojure.lang.IFn)SortByVar.getRawRoot();
        // A new key object is built on every call so that concurrent sorts with different states
        // do not share the state and cards-score fields.
        ScoredRankKey rank_key = new ScoredRankKey();
        rank_key.state = state;
        rank_key.CardsScore = cards_score;
        // sort-by uses clojure.core/> as the comparator, so cards with larger keys come first; the
        // key function is wrapped with source-position metadata only, which does not affect the
        // ordering.
        return sort_by.invoke((object)((clojure.lang.IObj)(object)((clojure.lang.IObj)(object)rank_key).withMeta(
                    (clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
            new object[] { LineKeyword, (object)103, ColumnKeyword, (object)13, SourceSpanKeyword, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
            new object[] { StartLineKeyword, (object)103, StartColumnKeyword, (object)13, EndLineKeyword, (object)106, EndColumnKeyword, (object)36}) }))), GreaterThanVar.getRawRoot(), cards);
    }

    /// <summary>
    /// Accepts exactly two arguments, state and cards.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

namespace nornerio {
    namespace eqw {
        /// <summary>
        /// Installs the sort-cards function; SortSecondPartition and KoBaseCards read this var at
        /// call time, so eval has to run before either of them is invoked.
        /// </summary>
        public static class burying_expr_10 {
            public static void eval() {
                // RT.var finds or creates the var by namespace and name, so the root bound here is
                // the same var that the other classes resolved in their static constructors.
                clojure.lang.Var self = clojure.lang.RT.var("nornerio.eqw.burying", "sort-cards");
                self.bindRoot((object)new SortCardsFunction());
                // Attaches the var's metadata: an arglist showing the {:keys [cards-score] :as
                // state} cards destructuring, the doc string, the source position and the source
                // file.
                self.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(
                    new object[] { (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(
                    new object[] { clojure.lang.Symbol.intern(null, "cards-score") }), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state") }), clojure.lang.Symbol.intern(null, "cards") }) }), clojure.lang.Keyword.intern(null, "doc"), "对传入的 cards 进入排序，如果是副分牌，简单的在 rank 上加 100，使其 rank 更大", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "start-line"), (object)100, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)107, clojure.lang.Keyword.intern(null, "end-column"), (object)21 }), clojure.lang.Keyword.intern(null, "column"), (object)2, clojure.lang.Keyword.intern(null, "line"), (object)100, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc" }));
            }
        }

        public static class burying_expr_11 {
            public static void eval() {
            }
        }
    }
}

/// <summary>
/// mapcat step in KoBaseCards: takes one group-by entry and returns that group's cards sorted by
/// sort-cards.
/// </summary>
public class SortSecondPartition : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SortCardsVar;
    /// <summary>
    /// Game state passed through to sort-cards; KoBaseCards sets it before passing the object to
    /// mapcat.
    /// </summary>
    internal object state;

    static SortSecondPartition() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        SortCardsVar = clojure.lang.RT.var("nornerio.eqw.burying", "sort-cards");
    }

    /// <summary>
    /// The entry is a map entry of the form [suit cards]. Element 0 is read but not used for the
    /// result, and element 1 gives the cards to sort.
    /// </summary>
    public override object invoke(object entry) {
        object entry_value = entry;
        // nth is called with a nil default, so an entry with fewer elements yields nil instead of
        // throwing an index error.
        object type = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry_value, (object)0L, (object)null);
        object cards = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry_value, (object)1L, (object)null);
        // sort-cards is looked up through its var on each call, so the object bound by
        // burying_expr_10 is the one that runs.
        return ((clojure.lang.IFn)SortCardsVar.getRawRoot()).invoke(state, cards);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// sort-by key in KoBaseCards: the number of cards in a group-by entry, so suits with fewer side
/// singles come first.
/// </summary>
public class SecondElementCount : clojure.lang.AFunction, Magic.Function<int, object> {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var CountVar;

    static SecondElementCount() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
    }

    /// <summary>
    /// Returns an unboxed int from RT.count; a nil card list counts as 0, e.g. an entry [suit [c1
    /// c2 c3]] gives 3.
    /// </summary>
    public int invokeTyped(object entry) {
        object entry_value = entry;
        object type = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry_value, (object)0L, (object)null);
        object cards = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry_value, (object)1L, (object)null);
        return clojure.lang.RT.count(cards);
    }

    /// <summary>
    /// Boxes the typed result so sort-by, which calls through IFn, can compare the counts.
    /// </summary>
    public override object invoke(object entry) {
        return (object)this.invokeTyped(entry);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Predicate used with remove in KoBaseCards: true for main cards and for cards whose :num is :a,
/// so those cards are left out of the side singles.
/// </summary>
public class MainCardOrNumMatch : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NumKeyword;
    internal static clojure.lang.Keyword AKeyword;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var IsSeqVar;
    /// <summary>
    /// State passed to main-card?; KoBaseCards sets it before the predicate is used.
    /// </summary>
    internal object state;

    static MainCardOrNumMatch() {
        NumKeyword = clojure.lang.Keyword.intern(null, "num");
        AKeyword = clojure.lang.Keyword.intern(null, "a");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    /// <summary>
    /// Destructures the card as a map to read :num, checks main-card? first, and falls back to
    /// comparing :num with :a only when the card is not a main card.
    /// </summary>
    public override object invoke(object card) {
        object card_arg = card;
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(card_arg);
        // A card given as a seq of key/value pairs is turned into a hash map so :num can be read;
        // other card values go to RT.get unchanged.
        object card_map = ((is_seq is bool) ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)card_arg)) : (object)card_arg;
        object card_value = card_map;
        object card_num = clojure.lang.RT.get(card_map, NumKeyword);
        // main-card? receives the destructured card, so both checks see the same map.
        object main_card = ((clojure.lang.IFn)MainCardVar.getRawRoot()).invoke(state, card_value);
        object main_card_value = main_card;
        // Returns main-card?'s own truthy value when it has one, otherwise the Boolean from =.
        // Example: a non-main card with :num :a gives true, and one with :num 9 gives false.
        return ((main_card is bool) ? (bool)main_card_value : main_card_value != null) ? main_card : (object)((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)AKeyword, card_num);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// sort-by key for the flattened pairs in KoBaseCards: just card-rank for the stored state.
/// </summary>
public class CardRankKey : clojure.lang.AFunction {
    internal static clojure.lang.Var CardRankVar;
    internal object state;

    static CardRankKey() {
        CardRankVar = clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
    }

    /// <summary>
    /// Returns whatever card-rank returns; the result is compared with &gt; in KoBaseCards, so it
    /// has to be a number.
    /// </summary>
    public override object invoke(object card) {
        return ((clojure.lang.IFn)CardRankVar.getRawRoot()).invoke(state, card);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// sort-by key for the flattened tractors in KoBaseCards; computes the same card-rank value as
/// CardRankKey.
/// </summary>
public class CardRankOrder : clojure.lang.AFunction {
    internal static clojure.lang.Var CardRankVar;
    internal object state;

    static CardRankOrder() {
        CardRankVar = clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
    }

    /// <summary>
    /// Delegates to card-rank with the state set by KoBaseCards, so tractor cards are ordered by
    /// rank alone, with no score bonus.
    /// </summary>
    public override object invoke(object card) {
        return ((clojure.lang.IFn)CardRankVar.getRawRoot()).invoke(state, card);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Implements ko-base-cards: picks bottom-cards-num cards from a hand, preferring side singles from
/// short suits, then other singles, then pairs, then tractors.
/// </summary>
public class KoBaseCards : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKeyword;
    internal static clojure.lang.Keyword NumKeyword;
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword TractorsKeyword;
    internal static clojure.lang.Keyword SinglesKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword PairsKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword AKeyword;
    internal static clojure.lang.Var GroupByVar;
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var SortByVar;
    internal static clojure.lang.Var GroupCardsTypeVar;
    internal static clojure.lang.Var IdentityVar;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var GreaterThanVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var RemoveVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var TakeVar;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var SortCardsVar;

    static KoBaseCards() {
        SuitKeyword = clojure.lang.Keyword.intern(null, "suit");
        NumKeyword = clojure.lang.Keyword.intern(null, "num");
        StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
        TractorsKeyword = clojure.lang.Keyword.intern(null, "tractors");
        SinglesKeyword = clojure.lang.Keyword.intern(null, "singles");
        EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
        LineKeyword = clojure.lang.Keyword.intern(null, "line");
        PairsKeyword = clojure.lang.Keyword.intern(null, "pairs");
        EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
        AKeyword = clojure.lang.Keyword.intern(null, "a");
        GroupByVar = clojure.lang.RT.var("clojure.core", "group-by");
        CardRankVar = clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        SortByVar = clojure.lang.RT.var("clojure.core", "sort-by");
        GroupCardsTypeVar = clojure.lang.RT.var("nornerio.eqw.core", "group-cards-type");
        IdentityVar = clojure.lang.RT.var("clojure.core", "identity");
        MainCardVar = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        RemoveVar = clojure.lang.RT.var("clojure.core", "remove");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        TakeVar = clojure.lang.RT.var("clojure.core", "take");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        SortCardsVar = clojure.lang.RT.var("nornerio.eqw.burying", "sort-cards");
    }

    /// <summary>
    /// Each step builds a lazy or sorted sequence, and the final take trims their concatenation.
    /// The three card groups come from group-cards-type, and the state is shared with every helper
    /// object.
    /// </summary>
    public override object invoke(object state, object bottom_cards_num, object cards) {
        // group-cards-type is expected to return a map, or a seq of key/value pairs, with
        // :tractors, :pairs and :singles; any key it lacks is read as nil and adds no cards.
        object card_groups = ((clojure.lang.IFn)GroupCardsTypeVar.getRawRoot()).invoke(state, cards);
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(card_groups);
        // Same destructuring rule as sort-cards: a seq result becomes a hash map, and anything
        // else is used as is.
        object groups = ((is_seq is bool) ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)card_groups)) : (object)card_groups;
        object tractors = clojure.lang.RT.get(groups, TractorsKeyword);
        object pairs = clojure.lang.RT.get(groups, PairsKeyword);
        object singles = clojure.lang.RT.get(groups, SinglesKeyword);
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        // Each helper gets the raw state argument; sort-cards does its own destructuring of it.
        SortSecondPartition sort_partition = new SortSecondPartition();
        sort_partition.state = state;
        clojure.lang.IObj sort_partition_fn = ((clojure.lang.IObj)(object)((clojure.lang.IObj)(object)sort_partition).withMeta(
                            (clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { LineKeyword, (object)131, ColumnKeyword, (object)23, SourceSpanKeyword, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { StartLineKeyword, (object)131, StartColumnKeyword, (object)23, EndLineKeyword, (object)131, EndColumnKeyword, (object)63}) })));
        clojure.lang.IFn sort_by = (clojure.lang.IFn)SortByVar.getRawRoot();
        // Key that orders the per-suit groups by size. sort-by's default comparison puts smaller
        // groups first, and equal sizes follow the order in which the group-by map yields its
        // entries.
        clojure.lang.IObj count_fn = ((clojure.lang.IObj)(object)((clojure.lang.IObj)(object)new SecondElementCount()).withMeta(
                                    (clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { LineKeyword, (object)130, ColumnKeyword, (object)24, SourceSpanKeyword, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { StartLineKeyword, (object)130, StartColumnKeyword, (object)24, EndLineKeyword, (object)130, EndColumnKeyword, (object)53}) })));
        clojure.lang.IFn group_by = (clojure.lang.IFn)GroupByVar.getRawRoot();
        clojure.lang.Keyword suit = SuitKeyword;
        clojure.lang.IFn remove = (clojure.lang.IFn)RemoveVar.getRawRoot();
        // Predicate that removes main cards and aces before the singles are grouped by suit.
        MainCardOrNumMatch main_or_ace = new MainCardOrNumMatch();
        main_or_ace.state = state;
        // Side singles: remove main cards and aces from singles, group the rest by :suit, order
        // the suits by group size ascending, then sort each suit with sort-cards and join them.
        // Example: a suit with 1 such single and a suit with 3 give the lone card first, then the
        // 3 cards from high key to low.
        object side_singles = mapcat.invoke((object)sort_partition_fn, (object)sort_by.invoke((object)count_fn, (object)group_by.invoke((object)suit, (object)remove.invoke((object)((clojure.lang.IObj)(object)((clojure.lang.IObj)(object)main_or_ace).withMeta(
                    (clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
            new object[] { LineKeyword, (object)128, ColumnKeyword, (object)23, SourceSpanKeyword, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { StartLineKeyword, (object)128, StartColumnKeyword, (object)23, EndLineKeyword, (object)128, EndColumnKeyword, (object)96}) }))), singles))));
        clojure.lang.IFn sort_pairs = (clojure.lang.IFn)SortByVar.getRawRoot();
        CardRankKey pair_rank = new CardRankKey();
        pair_rank.state = state;
        // mapcat identity flattens the pair groups into single cards, which are then sorted by
        // card-rank from highest to lowest.
        object sorted_pairs = sort_pairs.invoke((object)pair_rank, GreaterThanVar.getRawRoot(), (object)((clojure.lang.IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), pairs));
        clojure.lang.IFn sort_tractors = (clojure.lang.IFn)SortByVar.getRawRoot();
        CardRankOrder tractor_rank = new CardRankOrder();
        tractor_rank.state = state;
        // Tractors are flattened and sorted the same way, by card-rank from highest to lowest.
        object sorted_tractors = sort_tractors.invoke((object)tractor_rank, GreaterThanVar.getRawRoot(), (object)((clojure.lang.IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), tractors));
        // A set of the side singles is used as the remove predicate, so the singles left over are
        // the main cards and aces; sort-cards orders them. The full order is side singles,
        // leftover singles, pairs, then tractors. take returns at most bottom-cards-num cards; a
        // hand with fewer cards yields all of them.
        return ((clojure.lang.IFn)TakeVar.getRawRoot()).invoke(bottom_cards_num, (object)((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(side_singles, (object)((clojure.lang.IFn)SortCardsVar.getRawRoot()).invoke(state, (object)((clojure.lang.IFn)RemoveVar.getRawRoot()).invoke((object)((clojure.lang.IFn)SetVar.getRawRoot()).invoke(side_singles), singles)), sorted_pairs, sorted_tractors));
    }

    /// <summary>
    /// Accepts exactly three arguments: state, bottom-cards-num and cards.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}

namespace nornerio {
    namespace eqw {
        /// <summary>
        /// Binds ko-base-cards, which RobotMoveFunction calls through its var, and attaches its
        /// arglist, doc string and source position.
        /// </summary>
        public static class burying_expr_12 {
            public static void eval() {
                // The var is found or created by name, so the root set here is the one
                // RobotMoveFunction's static constructor resolved.
                clojure.lang.Var self = clojure.lang.RT.var("nornerio.eqw.burying", "ko-base-cards");
                self.bindRoot((object)new KoBaseCards());
                self.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(
                    new object[] { clojure.lang.Symbol.intern(null, "state"), clojure.lang.Symbol.intern(null, "bottom-cards-num"), clojure.lang.Symbol.intern(null, "cards") }) }), clojure.lang.Keyword.intern(null, "doc"), "从 `cards` 中选择 `bottom-cards-num` 张牌作为扣底牌", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "start-line"), (object)121, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)137, clojure.lang.Keyword.intern(null, "end-column"), (object)60 }), clojure.lang.Keyword.intern(null, "column"), (object)2, clojure.lang.Keyword.intern(null, "line"), (object)121, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc" }));
            }
        }

        public static class burying_expr_13 {
            public static void eval() {
            }
        }
    }
}

/// <summary>
/// Implements possible-moves: describes every legal bury as a pool of cards plus a count, instead
/// of listing every combination.
/// </summary>
public class PossibleMovesFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PlayerCardsKeyword;
    internal static clojure.lang.Keyword BottomCardsNumKeyword;
    internal static clojure.lang.Keyword CardsPoolKeyword;
    internal static clojure.lang.Keyword PossibleKeyword;
    internal static clojure.lang.Keyword SelectCountKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var IsSeqVar;

    static PossibleMovesFunction() {
        PlayerCardsKeyword = clojure.lang.Keyword.intern(null, "player-cards");
        BottomCardsNumKeyword = clojure.lang.Keyword.intern(null, "bottom-cards-num");
        CardsPoolKeyword = clojure.lang.Keyword.intern(null, "cards-pool");
        PossibleKeyword = clojure.lang.Keyword.intern(null, "possible");
        SelectCountKeyword = clojure.lang.Keyword.intern(null, "select-count");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    /// <summary>
    /// Destructures state, reads :bottom-cards-num, and looks up the hand at [:player-cards pos];
    /// the result is a one-element vector holding the description.
    /// </summary>
    public clojure.lang.APersistentVector invokeTyped(object state_arg, object pos) {
        object state_value = state_arg;
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state_value);
        // A state given as a seq of key/value pairs becomes a hash map; a map is used as is.
        object state_map = ((is_seq is bool) ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)state_value)) : (object)state_value;
        object state = state_map;
        object bottom_cards_num = clojure.lang.RT.get(state_map, BottomCardsNumKeyword);
        // get-in gives nil when :player-cards or the pos entry is missing, and that nil then
        // becomes the pool.
        object all_cards = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(state, (object)(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { PlayerCardsKeyword, pos }));
        // The shape is [{:possible {:cards-pool hand :select-count n}}]; e.g. with
        // bottom-cards-num 8 the caller chooses any 8 cards of the hand.
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { PossibleKeyword, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { CardsPoolKeyword, all_cards, SelectCountKeyword, bottom_cards_num }) }) });
    }

    /// <summary>
    /// Untyped entry point for IFn callers; it returns the same vector as invokeTyped.
    /// </summary>
    public override object invoke(object state_arg, object pos) {
        return this.invokeTyped(state_arg, pos);
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

namespace nornerio {
    namespace eqw {
        public static class burying_expr_14 {
            public static void eval() {
                clojure.lang.Var self = clojure.lang.RT.var("nornerio.eqw.burying", "possible-moves");
                self.bindRoot((object)new PossibleMovesFunction());
                self.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(
                    new object[] { (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern(null, "bottom-cards-num") }), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state") }), clojure.lang.Symbol.intern(null, "pos") }) }), clojure.lang.Keyword.intern(null, "doc"), "返回所有可能的埋底牌型, 因为组合太多，所以用 map 表达\n   输入:\n   - `state`: 游戏状态\n   - `pos`: 玩家位置\n   从庄家现有手牌中, 选取指定数量的牌", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "start-line"), (object)150, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)158, clojure.lang.Keyword.intern(null, "end-column"), (object)71 }), clojure.lang.Keyword.intern(null, "column"), (object)2, clojure.lang.Keyword.intern(null, "line"), (object)150, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc" }));
            }
        }

        public static class burying_expr_15 {
            public static void eval() {
            }
        }
    }
}

/// <summary>
/// Implements robot-move: builds an automatic bury action for the player at pos by asking
/// ko-base-cards for the cards to bury.
/// </summary>
public class RobotMoveFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword ActKeyword;
    internal static clojure.lang.Keyword PlayerCardsKeyword;
    internal static clojure.lang.Keyword BottomCardsNumKeyword;
    internal static clojure.lang.Keyword BuryKeyword;
    internal static clojure.lang.Keyword CardsKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var KoBaseCardsVar;

    static RobotMoveFunction() {
        PosKeyword = clojure.lang.Keyword.intern(null, "pos");
        ActKeyword = clojure.lang.Keyword.intern(null, "act");
        PlayerCardsKeyword = clojure.lang.Keyword.intern(null, "player-cards");
        BottomCardsNumKeyword = clojure.lang.Keyword.intern(null, "bottom-cards-num");
        BuryKeyword = clojure.lang.Keyword.intern(null, "bury");
        CardsKeyword = clojure.lang.Keyword.intern(null, "cards");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        KoBaseCardsVar = clojure.lang.RT.var("nornerio.eqw.burying", "ko-base-cards");
    }

    /// <summary>
    /// Destructures state like possible-moves, reads the bury count and the player's hand, and
    /// wraps the chosen cards in an action map.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object state_arg, object pos) {
        object state_value = state_arg;
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state_value);
        object state_map = ((is_seq is bool) ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)state_value)) : (object)state_value;
        object state = state_map;
        // :bottom-cards-num is passed unchanged to ko-base-cards as the count for take.
        object bottom_cards_num = clojure.lang.RT.get(state_map, BottomCardsNumKeyword);
        // The hand comes from [:player-cards pos] in the destructured state; ko-base-cards gets
        // the same state map.
        object all_cards = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(state, (object)(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { PlayerCardsKeyword, pos }));
        // Produces {:act :bury :pos pos :cards picked}; the picked cards are the lazy result of
        // ko-base-cards.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
        new object[] { ActKeyword, BuryKeyword, PosKeyword, pos, CardsKeyword, ((clojure.lang.IFn)KoBaseCardsVar.getRawRoot()).invoke(state, bottom_cards_num, all_cards) });
    }

    /// <summary>
    /// Untyped entry point for IFn callers; it returns the map built by invokeTyped.
    /// </summary>
    public override object invoke(object state_arg, object pos) {
        return this.invokeTyped(state_arg, pos);
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

namespace nornerio {
    namespace eqw {
        public static class burying_expr_16 {
            public static void eval() {
                // Binds robot-move to a new function object and then sets its metadata: an arglist
                // destructuring bottom-cards-num from state, the doc string and the source
                // position.
                clojure.lang.Var self = clojure.lang.RT.var("nornerio.eqw.burying", "robot-move");
                self.bindRoot((object)new RobotMoveFunction());
                self.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(
                    new object[] { (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern(null, "bottom-cards-num") }), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "state") }), clojure.lang.Symbol.intern(null, "pos") }) }), clojure.lang.Keyword.intern(null, "doc"), "自动埋牌", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(
                    new object[] { clojure.lang.Keyword.intern(null, "start-line"), (object)166, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)171, clojure.lang.Keyword.intern(null, "end-column"), (object)60 }), clojure.lang.Keyword.intern(null, "column"), (object)2, clojure.lang.Keyword.intern(null, "line"), (object)166, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/burying.cljc" }));
            }
        }

        public static class burying_expr_17 {
            public static void eval() {
            }
        }
    }
}
