/*
 * Defines Clojure function objects for the card game core and binds each one to a var in
 * nornerio.eqw.core through a series of eval hooks, which also attach arglists, doc and
 * source-position metadata. The score path is layered: score-card? tests one card's :num against a
 * cards-score collection, score-cards filters with it, score sums the matching values, and
 * declare-score-advance calls score while folding a round's score cards into the state. These
 * layers reach each other only through vars read at call time, so each binding eval must have run
 * before a dependent function is invoked. Static constructors intern every keyword and var once
 * per class.
 */
namespace nornerio.eqw {
    static public class core_expr_9 {
        /// <summary>
        /// Binds admin-validate-move to a NotAdminPredicate instance. The metadata documents two
        /// map arguments, destructuring admin-pos and pos.
        /// </summary>
        static public void eval()
        {
            clojure.lang.Var v11 = clojure.lang.RT.var("nornerio.eqw.core", "admin-validate-move");
            v11.bindRoot(new NotAdminPredicate());
            // The arglists in metadata only describe the call shape. The arity actually accepted
            // is decided by the bound function object's own HasArity.
            v11.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList)new object[]{
                    (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{
                        (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "admin-pos")})}),
                        (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "pos")})})
                    })
                }),
                clojure.lang.Keyword.intern(null, "doc"),
                "检查行动是否来自管理员",
                clojure.lang.Keyword.intern(null, "source-span"),
                (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), (object)68, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)72, clojure.lang.Keyword.intern(null, "end-column"), (object)17}),
                clojure.lang.Keyword.intern(null, "column"),
                (object)2,
                clojure.lang.Keyword.intern(null, "line"),
                (object)68,
                clojure.lang.Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
            }));
        }
    }
}
/// <summary>
/// Constant predicate behind admin-end-phase?. It ignores its single argument, always answers true,
/// and exposes both a typed bool entry point and the boxed Clojure one.
/// </summary>
public class AdminEndPhasePredicate : clojure.lang.AFunction, Magic.Function<bool,object> {
    public AdminEndPhasePredicate(){
    }
    /// <summary>
    /// The state argument is never read, so any value, including null, yields true.
    /// </summary>
    public bool invokeTyped(object __state){
    return true;
    }
    /// <summary>
    /// Converts the typed result into the shared boxed true or false constants from
    /// Magic.Constants, so Clojure callers receive ordinary boolean objects.
    /// </summary>
    public override object invoke(object __state){
        return invokeTyped(__state) ? Magic.Constants.True : Magic.Constants.False;
    }
    /// <summary>
    /// Only a one-argument call is reported as supported. Asking about any other arity returns
    /// false.
    /// </summary>
    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    static public class core_expr_10 {
        /// <summary>
        /// Binds admin-end-phase? to AdminEndPhasePredicate, with metadata naming a single ignored
        /// _state parameter.
        /// </summary>
        static public void eval()
        {
            clojure.lang.Var v12 = clojure.lang.RT.var("nornerio.eqw.core", "admin-end-phase?");
            v12.bindRoot(new AdminEndPhasePredicate());
            v12.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList)new object[]{
                    (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "_state")})
                }),
                clojure.lang.Keyword.intern(null, "doc"),
                "管理员阶段只有一个 move，始终返回 true",
                clojure.lang.Keyword.intern(null, "source-span"),
                (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), (object)74, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)77, clojure.lang.Keyword.intern(null, "end-column"), (object)8}),
                clojure.lang.Keyword.intern(null, "column"),
                (object)2,
                clojure.lang.Keyword.intern(null, "line"),
                (object)74,
                clojure.lang.Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
            }));
        }
    }
}
namespace nornerio.eqw {
    static public class core_expr_11 {
        /// <summary>
        /// Empty eval; running it registers nothing.
        /// </summary>
        static public void eval()
        {}
    }
}
/// <summary>
/// Tests whether one card counts for score. It reads the card's :num and asks contains? whether the
/// cards-score collection c holds that number as a key or member.
/// </summary>
public class ScoreCardPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    /// <summary>
    /// The keyword and vars are interned once here. The vars are dereferenced with getRawRoot on
    /// every call, so a later rebinding of seq, seq? or contains? takes effect immediately.
    /// </summary>
    static ScoreCardPredicate() {
        NumKey = clojure.lang.Keyword.intern(null, "num");
        ContainsVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "contains?")));
        SeqVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
        SeqPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
    }
    public ScoreCardPredicate() {
    }
    public override object invoke(object c, object card){
        // A card passed as a seq of alternating keys and values (the keyword-arguments form) is
        // turned into a hash map first. A map or any non-seq value is used as it is.
        object isSeq = (((clojure.lang.IFn)(ScoreCardPredicate.SeqPredicateVar.getRawRoot())).invoke(card));
        object cardMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(ScoreCardPredicate.SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(card))))))) : card;
        // RT.get yields null when the card has no :num or is itself null; contains? is then asked
        // about a null key.
        object n = ((clojure.lang.RT.get(cardMap, ScoreCardPredicate.NumKey)));
        // With c a map such as {5 5, 10 10}, a card {:num 10} gives true and {:num 7} gives false.
        // With c a set, membership of the number decides. The result is whatever contains?
        // returns.
        return (((clojure.lang.IFn)(ScoreCardPredicate.ContainsVar.getRawRoot())).invoke(c, n));
    }
    /// <summary>
    /// Exactly two arguments are accepted: the cards-score collection and the card.
    /// </summary>
    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    static public class core_expr_12 {
        /// <summary>
        /// Binds score-card? so that ScoreCardsFilter, which resolves that var when called, has a
        /// root to invoke. The metadata documents cards-score plus a card destructured by :num.
        /// </summary>
        static public void eval()
        {
            clojure.lang.Var v13 = clojure.lang.RT.var("nornerio.eqw.core", "score-card?");
            v13.bindRoot(new ScoreCardPredicate());
            v13.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList)new object[]{
                    (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{
                        clojure.lang.Symbol.intern(null, "cards-score"),
                        (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "num")})})
                    })
                }),
                clojure.lang.Keyword.intern(null, "doc"),
                "是否是分牌",
                clojure.lang.Keyword.intern(null, "source-span"),
                (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), (object)92, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)95, clojure.lang.Keyword.intern(null, "end-column"), (object)31}),
                clojure.lang.Keyword.intern(null, "column"),
                (object)2,
                clojure.lang.Keyword.intern(null, "line"),
                (object)92,
                clojure.lang.Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
            }));
        }
    }
}
namespace nornerio.eqw {
    static public class core_expr_13 {
        /// <summary>
        /// Empty eval hook with no registration.
        /// </summary>
        static public void eval()
        {}
    }
}
/// <summary>
/// Backs score-cards: keeps only the cards for which score-card? answers true against the given
/// cards-score collection.
/// </summary>
public class ScoreCardsFilter : clojure.lang.AFunction {
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var ScoreCardPredicateVar;
    internal static clojure.lang.Var FilterVar;
    /// <summary>
    /// The score-card? var is captured here, but its root is read at call time. Initialising this
    /// class before core_expr_12 runs is therefore fine, as long as score-card? is bound before the
    /// first call.
    /// </summary>
    static ScoreCardsFilter() {
        PartialVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "partial")));
        ScoreCardPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.eqw.core", "score-card?")));
        FilterVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "filter")));
    }
    public ScoreCardsFilter() {
    }
    /// <summary>
    /// Partially applies score-card? to c and filters cards with it. clojure.core/filter returns a
    /// lazy sequence, so the predicate runs only as the result is consumed. An empty or null cards
    /// gives an empty sequence.
    /// </summary>
    public override object invoke(object c, object cards){
        return (((clojure.lang.IFn)(ScoreCardsFilter.FilterVar.getRawRoot())).invoke(((clojure.lang.IFn)(ScoreCardsFilter.PartialVar.getRawRoot())).invoke(((clojure.lang.IFn)(ScoreCardsFilter.ScoreCardPredicateVar.getRawRoot())),c),cards));
    }
    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    static public class core_expr_14 {
        /// <summary>
        /// Binds score-cards, which ScoreSum reaches through the var when it computes a total.
        /// </summary>
        static public void eval()
        {
            clojure.lang.Var v14 = clojure.lang.RT.var("nornerio.eqw.core", "score-cards");
            v14.bindRoot(new ScoreCardsFilter());
            v14.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList)new object[]{
                    (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "cards-score"), clojure.lang.Symbol.intern(null, "cards")})
                }),
                clojure.lang.Keyword.intern(null, "doc"),
                "使用 cards-score 过滤出传入的 cards 中的分牌",
                clojure.lang.Keyword.intern(null, "source-span"),
                (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), (object)103, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)106, clojure.lang.Keyword.intern(null, "end-column"), (object)52}),
                clojure.lang.Keyword.intern(null, "column"),
                (object)2,
                clojure.lang.Keyword.intern(null, "line"),
                (object)103,
                clojure.lang.Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
            }));
        }
    }
}
/// <summary>
/// Backs score: sums the point values of the score cards in a hand. It uses c both as the filter
/// collection and, called as a function, as the lookup from card number to points.
/// </summary>
public class ScoreSum : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Var ScoreCardsVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var PlusVar;
    static ScoreSum() {
        NumKey = clojure.lang.Keyword.intern(null, "num");
        ScoreCardsVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.eqw.core", "score-cards")));
        ReduceVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "reduce")));
        MapVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "map")));
        PlusVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "+")));
    }
    public ScoreSum() {
    }
    public override object invoke(object c, object cards){
        // Filters with score-cards, maps :num over the survivors, maps c over those numbers, then
        // reduces with +. Example: c {5 5, 10 10} and cards with :num 5, 10 and 7 give numbers 5
        // and 10, values 5 and 10, and a total of 15. An empty result reduces to 0 because + with
        // no arguments returns 0. If c is a set, each number maps to itself, so the numbers
        // themselves are summed.
        return (((clojure.lang.IFn)(ScoreSum.ReduceVar.getRawRoot())).invoke(ScoreSum.PlusVar.getRawRoot(),((clojure.lang.IFn)(ScoreSum.MapVar.getRawRoot())).invoke(c,((clojure.lang.IFn)(ScoreSum.MapVar.getRawRoot())).invoke(ScoreSum.NumKey,((clojure.lang.IFn)(ScoreSum.ScoreCardsVar.getRawRoot())).invoke(c,cards)))));
    }
    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    static public class core_expr_15 {
        /// <summary>
        /// Binds score; DeclareScoreAdvance resolves this var at call time to recompute the
        /// challenger total.
        /// </summary>
        static public void eval()
        {
            clojure.lang.Var v15 = clojure.lang.RT.var("nornerio.eqw.core", "score");
            v15.bindRoot(new ScoreSum());
            v15.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList)new object[]{
                    (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "cards-score"), clojure.lang.Symbol.intern(null, "cards")})
                }),
                clojure.lang.Keyword.intern(null, "doc"),
                "使用 cards-score 计算 cards 中的分数之和",
                clojure.lang.Keyword.intern(null, "source-span"),
                (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), (object)108, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)114, clojure.lang.Keyword.intern(null, "end-column"), (object)20}),
                clojure.lang.Keyword.intern(null, "column"),
                (object)2,
                clojure.lang.Keyword.intern(null, "line"),
                (object)108,
                clojure.lang.Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
            }));
        }
    }
}
namespace nornerio.eqw {
    static public class core_expr_16 {
        /// <summary>
        /// Empty eval hook; nothing is bound.
        /// </summary>
        static public void eval()
        {}
    }
}
/// <summary>
/// One-argument helper that turns a collection into a set and removes from it every card listed in
/// ScoredCards. DeclareScoreAdvance uses it to prune :bottom-cards.
/// </summary>
public class RemoveFromSetFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var DisjVar;
    internal static clojure.lang.Var ReduceVar;
    /// <summary>
    /// Must be assigned before invoke runs. When it is null, reduce has nothing to remove and the
    /// plain set of c comes back.
    /// </summary>
    internal object ScoredCards;
    static RemoveFromSetFunction() {
        SetVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "set")));
        DisjVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "disj")));
        ReduceVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "reduce")));
    }
    public RemoveFromSetFunction(){
    }
    public override object invoke(object c){
        // The result is always a set, so the original order of c is lost and duplicate cards
        // collapse into one. Example: c [A B C] with ScoredCards [B] gives #{A C}. disj ignores
        // scored cards that are not present.
        return (((clojure.lang.IFn)(RemoveFromSetFunction.ReduceVar.getRawRoot())).invoke(RemoveFromSetFunction.DisjVar.getRawRoot(),((clojure.lang.IFn)(RemoveFromSetFunction.SetVar.getRawRoot())).invoke(c),this.ScoredCards));
    }
    /// <summary>
    /// Only one argument is accepted, the collection being updated, matching how update passes the
    /// old value.
    /// </summary>
    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Pure state transition for the declare-score step. It moves the round's score cards into an
/// accumulated pile, then either finishes a play round or applies queued follow-up changes,
/// depending on whether :after-declare-score is set. The move argument is ignored.
/// </summary>
public class DeclareScoreAdvance : clojure.lang.AFunction {
    internal static clojure.lang.Keyword AfterDeclareScoreKey;
    internal static clojure.lang.Keyword ChallengerScorecardsKey;
    internal static clojure.lang.Keyword BottomScorecardsKey;
    internal static clojure.lang.Keyword BottomCardsKey;
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Keyword RoundWinnerPosKey;
    internal static clojure.lang.Keyword CurrentRoundKey;
    internal static clojure.lang.Keyword RoundScoreCardsKey;
    internal static clojure.lang.Keyword SummaryKey;
    internal static clojure.lang.Keyword NextActKey;
    internal static clojure.lang.Keyword ChallengerScoreKey;
    internal static clojure.lang.Keyword CardsScoreKey;
    internal static clojure.lang.Var IntoVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var DisjVar;
    internal static clojure.lang.Var MergeVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var FnilVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var ScoreVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var DissocVar;
    internal static clojure.lang.Var SeqPredicateVar;
    /// <summary>
    /// Every keyword and var is resolved once here. Vars such as score are dereferenced again on
    /// each call.
    /// </summary>
    static DeclareScoreAdvance() {
        AfterDeclareScoreKey = clojure.lang.Keyword.intern(null, "after-declare-score");
        ChallengerScorecardsKey = clojure.lang.Keyword.intern(null, "challenger-scorecards");
        BottomScorecardsKey = clojure.lang.Keyword.intern(null, "bottom-scorecards");
        BottomCardsKey = clojure.lang.Keyword.intern(null, "bottom-cards");
        NextPosKey = clojure.lang.Keyword.intern(null, "next-pos");
        RoundWinnerPosKey = clojure.lang.Keyword.intern(null, "round-winner-pos");
        CurrentRoundKey = clojure.lang.Keyword.intern(null, "current-round");
        RoundScoreCardsKey = clojure.lang.Keyword.intern(null, "round-score-cards");
        SummaryKey = clojure.lang.Keyword.intern(null, "summary");
        NextActKey = clojure.lang.Keyword.intern(null, "next-act");
        ChallengerScoreKey = clojure.lang.Keyword.intern(null, "challenger-score");
        CardsScoreKey = clojure.lang.Keyword.intern(null, "cards-score");
        IntoVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "into")));
        SetVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "set")));
        DisjVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "disj")));
        MergeVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "merge")));
        UpdateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "update")));
        FnilVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "fnil")));
        ReduceVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "reduce")));
        ScoreVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.eqw.core", "score")));
        AssocVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "assoc")));
        SeqVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
        DissocVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "dissoc")));
        SeqPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
    }
    public DeclareScoreAdvance() {
    }
    public override object invoke(object stateArg, object _move){
        // As in the other functions here, a state given as a seq of alternating keys and values is
        // converted to a hash map before keys are read.
        object isSeq = (((clojure.lang.IFn)(DeclareScoreAdvance.SeqPredicateVar.getRawRoot())).invoke(stateArg));
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(DeclareScoreAdvance.SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(stateArg))))))) : stateArg;
        object round_winner_pos = ((clojure.lang.RT.get(state, DeclareScoreAdvance.RoundWinnerPosKey)));
        object round_score_cards = ((clojure.lang.RT.get(state, DeclareScoreAdvance.RoundScoreCardsKey)));
        object after_declare_score = ((clojure.lang.RT.get(state, DeclareScoreAdvance.AfterDeclareScoreKey)));
        object cards_score = ((clojure.lang.RT.get(state, DeclareScoreAdvance.CardsScoreKey)));
        // Clojure truthiness applies: any value other than null or false selects the follow-up
        // branch, so an explicit false behaves like an absent key.
        bool has_after_declare_score = after_declare_score is bool ? (bool)after_declare_score : after_declare_score != null;
        // The pile key follows the same test: :bottom-scorecards when follow-up changes exist,
        // otherwise :challenger-scorecards.
        clojure.lang.Keyword rule = has_after_declare_score ? DeclareScoreAdvance.BottomScorecardsKey : DeclareScoreAdvance.ChallengerScorecardsKey;
        // The round's score cards are dropped from the state in every case, so a later step never
        // counts them twice.
        object tmp_cards_score = (((clojure.lang.IFn)(DeclareScoreAdvance.DissocVar.getRawRoot())).invoke(state,DeclareScoreAdvance.RoundScoreCardsKey));
        // Only a non-empty :round-score-cards is appended. fnil lets into start from an empty
        // vector when the pile key is still absent. Example: pile [c1] plus round [c2 c3] becomes
        // [c1 c2 c3]. An empty or null round leaves the pile untouched and does not create the
        // key.
        object new_cards_score = (((clojure.lang.ISeq)(((clojure.lang.IFn)(DeclareScoreAdvance.SeqVar.getRawRoot())).invoke(round_score_cards))) != null) ? (((clojure.lang.IFn)(DeclareScoreAdvance.UpdateVar.getRawRoot())).invoke(tmp_cards_score,rule,((clojure.lang.IFn)(DeclareScoreAdvance.FnilVar.getRawRoot())).invoke(DeclareScoreAdvance.IntoVar.getRawRoot(),clojure.lang.PersistentVector.EMPTY),round_score_cards)) : (tmp_cards_score);
        object new_state;
        // Without follow-up changes, the step closes a play round.
        if (!has_after_declare_score) {
            // The total is recomputed over the whole accumulated challenger pile, not just this
            // round, using the :cards-score read from the incoming state. Example: with
            // cards-score {5 5, 10 10}, a pile holding nums 5 and 10 plus a round adding another
            // 10 scores 25.
            object summary_cs = ((clojure.lang.IFn)(DeclareScoreAdvance.ScoreVar.getRawRoot())).invoke(cards_score, ((clojure.lang.IFn)(DeclareScoreAdvance.ChallengerScorecardsKey)).invoke(new_cards_score));
            // Removes :next-act and :round-winner-pos and hands the turn to the round winner via
            // :next-pos. It keeps :current-round present but set to null, and stores the total
            // under :challenger-score inside :summary. assoc on a missing summary creates a new
            // one-entry map.
            new_state = (((clojure.lang.IFn)(DeclareScoreAdvance.UpdateVar.getRawRoot())).invoke(((clojure.lang.IFn)(DeclareScoreAdvance.AssocVar.getRawRoot())).invoke(((clojure.lang.IFn)(DeclareScoreAdvance.DissocVar.getRawRoot())).invoke(new_cards_score,DeclareScoreAdvance.NextActKey,DeclareScoreAdvance.RoundWinnerPosKey),DeclareScoreAdvance.NextPosKey,round_winner_pos,DeclareScoreAdvance.CurrentRoundKey,null),DeclareScoreAdvance.SummaryKey,DeclareScoreAdvance.AssocVar.getRawRoot(),DeclareScoreAdvance.ChallengerScoreKey,summary_cs));
        } else {
            // The follow-up map is removed before merging, so it is applied once rather than
            // carried forward in the state.
            object without_chain = (((clojure.lang.IFn)(DeclareScoreAdvance.DissocVar.getRawRoot())).invoke(new_cards_score,DeclareScoreAdvance.AfterDeclareScoreKey));
            object cleaned_state;
            // With no round score cards, :bottom-cards is left as it was and keeps its original
            // collection type.
            if (((clojure.lang.ISeq)(((clojure.lang.IFn)(DeclareScoreAdvance.SeqVar.getRawRoot())).invoke(round_score_cards))) == null) {
                cleaned_state = without_chain;
            } else {
                // A fresh helper instance per call carries this round's cards, because update
                // passes only the old :bottom-cards value to it.
                RemoveFromSetFunction remove_scored = new RemoveFromSetFunction();
                remove_scored.ScoredCards = round_score_cards;
                // After this step, :bottom-cards is a set of the remaining cards.
                cleaned_state = (((clojure.lang.IFn)(DeclareScoreAdvance.UpdateVar.getRawRoot())).invoke(without_chain,DeclareScoreAdvance.BottomCardsKey,remove_scored));
            }
            // merge gives the follow-up map precedence, so any key it names overwrites the value
            // computed above. :summary and :next-pos are not touched in this branch unless the
            // follow-up map sets them.
            new_state = (((clojure.lang.IFn)(DeclareScoreAdvance.MergeVar.getRawRoot())).invoke(cleaned_state,after_declare_score));
        }
        return new_state;
    }
    /// <summary>
    /// Called with the state and the move; other arities are rejected.
    /// </summary>
    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    static public class core_expr_17 {
        /// <summary>
        /// Binds declare-score-advance. Its metadata destructures round-winner-pos,
        /// round-score-cards, after-declare-score and cards-score from the state map.
        /// </summary>
        static public void eval()
        {
            clojure.lang.Var v16 = clojure.lang.RT.var("nornerio.eqw.core", "declare-score-advance");
            v16.bindRoot(new DeclareScoreAdvance());
            v16.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList)new object[]{
                    (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{
                        (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                            clojure.lang.Keyword.intern(null, "keys"),
                            (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "round-winner-pos"), clojure.lang.Symbol.intern(null, "round-score-cards"), clojure.lang.Symbol.intern(null, "after-declare-score"), clojure.lang.Symbol.intern(null, "cards-score")}),
                            clojure.lang.Keyword.intern(null, "as"),
                            clojure.lang.Symbol.intern(null, "state")
                        }),
                        clojure.lang.Symbol.intern(null, "_move")
                    })
                }),
                clojure.lang.Keyword.intern(null, "doc"),
                "declare-score 行内行动的 advance 逻辑。\n   :play 阶段：合并 round-score-cards 到 challenger-scorecards，更新 summary 中 challenger-score。\n   :end 阶段：把 round-score-cards 存入 bottom-scorecards（挖底得到的底分牌），\n   从 bottom-cards 移除已计分的牌，应用 after-declare-score 链式动作。",
                clojure.lang.Keyword.intern(null, "source-span"),
                (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), (object)122, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)144, clojure.lang.Keyword.intern(null, "end-column"), (object)76}),
                clojure.lang.Keyword.intern(null, "column"),
                (object)2,
                clojure.lang.Keyword.intern(null, "line"),
                (object)122,
                clojure.lang.Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
            }));
        }
    }
}
namespace nornerio.eqw {
    static public class core_expr_18 {
        /// <summary>
        /// Empty eval hook that registers nothing.
        /// </summary>
        static public void eval()
        {}
    }
}
/// <summary>
/// Looks up a rule's style multiplier. It reads the summary entry named by the rule's :type and
/// passes that entry, with the rule's :opts, to find-multiplier.
/// </summary>
public class StyleByRuleType : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TypeKey;
    internal static clojure.lang.Keyword OptsKey;
    internal static clojure.lang.Var FindMultiplierVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static StyleByRuleType() {
        TypeKey = clojure.lang.Keyword.intern(null, "type");
        OptsKey = clojure.lang.Keyword.intern(null, "opts");
        FindMultiplierVar = ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.eqw.utils", "find-multiplier")));
        SeqVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
        SeqPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
    }
    public StyleByRuleType() {
    }
    public override object invoke(object rule, object summary){
        // A rule given as a key/value seq is converted to a map before :type and :opts are read.
        object isSeq = (((clojure.lang.IFn)(StyleByRuleType.SeqPredicateVar.getRawRoot())).invoke(rule));
        object ruleMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(StyleByRuleType.SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(rule))))))) : rule;
        object type = ((clojure.lang.RT.get(ruleMap, StyleByRuleType.TypeKey)));
        object opts = ((clojure.lang.RT.get(ruleMap, StyleByRuleType.OptsKey)));
        // The :type value is used directly as the key into summary. A null summary or a missing
        // key yields null.
        object s = ((clojure.lang.RT.get(summary, type)));
        // Only an exact null stops the lookup, so a false or zero summary value is still handed to
        // find-multiplier. Otherwise the result is whatever find-multiplier returns.
        return ((clojure.lang.Util.identical(s,null)) ? (null) : (((clojure.lang.IFn)(StyleByRuleType.FindMultiplierVar.getRawRoot())).invoke(opts,s)));
    }
    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    static public class core_expr_19 {
        /// <summary>
        /// Binds styles-by-rule-type. Its metadata shows a rule map destructured by :type and
        /// :opts, followed by summary.
        /// </summary>
        static public void eval()
        {
            clojure.lang.Var v18 = clojure.lang.RT.var("nornerio.eqw.core", "styles-by-rule-type");
            v18.bindRoot(new StyleByRuleType());
            v18.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{
                clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList)new object[]{
                    (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{
                        (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "type"), clojure.lang.Symbol.intern(null, "opts")})}),
                        clojure.lang.Symbol.intern(null, "summary")
                    })
                }),
                clojure.lang.Keyword.intern(null, "doc"),
                "根据规则的 type，从 summary 中取出对应的值，从 opts 中查找匹配项",
                clojure.lang.Keyword.intern(null, "source-span"),
                (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), (object)195, clojure.lang.Keyword.intern(null, "start-column"), (object)2, clojure.lang.Keyword.intern(null, "end-line"), (object)199, clojure.lang.Keyword.intern(null, "end-column"), (object)36}),
                clojure.lang.Keyword.intern(null, "column"),
                (object)2,
                clojure.lang.Keyword.intern(null, "line"),
                (object)195,
                clojure.lang.Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
            }));
        }
    }
}
namespace nornerio.eqw {
    static public class core_expr_20 {
        /// <summary>
        /// Empty eval; calling it registers nothing.
        /// </summary>
        static public void eval()
        {}
    }
}
/// <summary>
/// Function form of if: returns t when c is truthy, otherwise e.
/// </summary>
public class SelectIfTruthy : clojure.lang.AFunction {
    public SelectIfTruthy(){
    }
    public override object invoke(object c, object t, object e){
        // Unlike a real if, both branch values have already been evaluated by the caller. Example:
        // (nil, 1, 2) gives 2, (false, 1, 2) gives 2, and (0, 1, 2) gives 1, because only null and
        // false are falsy.
        return ((c is bool ? (bool)c : c != null) ? (t) : (e));
    }
    public override bool HasArity(int c) {
        if (c != 3) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Turns a two-element test/result pair into the result when the test is truthy, and into null
/// otherwise. AnySpanMatches uses it as the predicate for some.
/// </summary>
public class PairSecondIfFirst : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    static PairSecondIfFirst() {
        NthVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth")));
    }
    public PairSecondIfFirst() {
    }
    public override object invoke(object pair){
        // nth is called with a null default, so a pair shorter than two elements yields null
        // instead of throwing.
        object t = (((clojure.lang.IFn)(PairSecondIfFirst.NthVar.getRawRoot())).invoke(pair, (object)0L, null));
        object n = (((clojure.lang.IFn)(PairSecondIfFirst.NthVar.getRawRoot())).invoke(pair, (object)1L, null));
        // Example: [true :x] gives :x, while [false :x] and [nil :x] give null. [:a] also gives
        // null, because its missing second item defaults to null.
        return ((t is bool ? (bool)t : t != null) ? (n) : (null));
    }
    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Variadic cond-like selector. It takes alternating tests and results and returns the result of
/// the first pair whose test is truthy and whose result is itself truthy.
/// </summary>
public class AnySpanMatches : clojure.lang.RestFn {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var PartitionVar;
    internal static clojure.lang.Var SomeVar;
    static AnySpanMatches() {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        NthVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "nth")));
        PartitionVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "partition")));
        SomeVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "some")));
    }
    public AnySpanMatches() {
    }
    /// <summary>
    /// pairs is null when the function is called with no arguments; partition then produces nothing
    /// and some returns null.
    /// </summary>
    public object invokeTyped(clojure.lang.ISeq pairs){
        // A new PairSecondIfFirst is created on each call, with metadata recording only its source
        // position. The selection logic lives entirely in its invoke.
        object judge = ((clojure.lang.IObj)(new PairSecondIfFirst())).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{AnySpanMatches.LineKey,(object)224,AnySpanMatches.ColumnKey,(object)19,AnySpanMatches.SourceSpanKey,(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{AnySpanMatches.StartLineKey,(object)224,AnySpanMatches.StartColumnKey,(object)19,AnySpanMatches.EndLineKey,(object)224,AnySpanMatches.EndColumnKey,(object)41})}));
        // partition 2 drops a trailing unpaired item, and some keeps scanning when a pair yields
        // null or false. Example: (false :a true nil true :c) skips the first pair, gets null from
        // the second and returns :c. (false :a :z) returns null, because :z has no partner.
        return (((clojure.lang.IFn)(AnySpanMatches.SomeVar.getRawRoot())).invoke(judge,((clojure.lang.IFn)(AnySpanMatches.PartitionVar.getRawRoot())).invoke((object)2L,pairs)));
    }
    /// <summary>
    /// RestFn packs all arguments into one seq and delivers it here. With a required arity of 0,
    /// every argument is part of that seq.
    /// </summary>
    public override object doInvoke(object pairs) {
        return invokeTyped(((clojure.lang.ISeq)(pairs)));
    }
    /// <summary>
    /// Any non-negative argument count is accepted, including zero.
    /// </summary>
    public override bool HasArity(int c) {
        if (c < 0) {
            return false;
        }
        return true;
    }
    public override int getRequiredArity() {
        return 0;
    }
}
