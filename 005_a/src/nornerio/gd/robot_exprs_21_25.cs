using clojure.lang;

namespace nornerio.gd
{
    public static class robot_expr_21
    {
        public static void eval()
        {
            // Attaches the doc and source-file metadata to the var on every run, even when the
            // multimethod already exists. The doc describes the three arguments: a protected
            // combination type, an enumerated combination with :combi-type and :cards, and hand
            // statistics with :card-num-cnt and :straight-flush-combis.
            RT.var("nornerio.gd.robot", "enum-split-one-type?").setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "doc"), "枚举型牌型是否会拆某一种牌型的牌\n          枚举型牌型组合仅支持判断是否会拆 :straight-flush 一种类型的牌(包括加了红配之后成为同花顺的)\n          not-split-combi-type 是不应该拆牌的类型，比如不该拆同花顺 :straight-flush\n          combi-enum 是要检查的枚举型牌型组合，如 :\n            {:combi-type :straight-flush :cards [{:id \"..\" :num :3 :suit :s} {:id \"..\" :num :4 :suit :s}\n                                                 {:id \"..\" :num :5 :suit :s} {:id \"..\" :num :6 :suit :s} {:id \"..\" :num :7 :suit :s}]}\n          hand-cards-stats 是手牌的统计信息，包括各种点数牌的数量、同花顺牌型组合(枚举型)，如：\n            {:card-num-cnt {:3 2 :r 1 ...}\n             :straight-flush-combis [{:combi-type :straight-flush :cards [...]} {...}]}",
                    Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/robot.cljc"
                }));
            var multiVar = RT.var("nornerio.gd.robot", "enum-split-one-type?");
            var hasRoot = multiVar.hasRoot();
            // A new MultiFn is bound only when the var has no root, or its root is not already a
            // MultiFn. When hasRoot is false the ternary yields false, so the negation enters the
            // block. Running eval again therefore keeps the existing dispatch table, along with
            // the methods added by robot_expr_24 and robot_expr_25, instead of discarding it.
            if (!(hasRoot ? ((IDeref)multiVar).deref() is MultiFn : hasRoot))
            {
                var splitVar = RT.var("nornerio.gd.robot", "enum-split-one-type?");
                // Dispatch goes through KeepFirstArgumentSplit, whose attached metadata records
                // only a source position. :default is the fallback dispatch value that
                // robot_expr_25 fills, and the global hierarchy is used for isa?-based dispatch
                // matching.
                splitVar.bindRoot(new MultiFn("enum-split-one-type?",
                    (IFn)((IObj)new KeepFirstArgumentSplit()).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
                    {
                        Keyword.intern(null, "line"), 218, Keyword.intern(null, "column"), 12,
                        Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern(null, "start-line"), 218, Keyword.intern(null, "start-column"), 12,
                            Keyword.intern(null, "end-line"), 218, Keyword.intern(null, "end-column"), 89
                        })
                    })),
                    Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                // The freshly bound var gets the same doc metadata again, so it matches the var
                // set up before the check.
                splitVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "doc"),
                    "枚举型牌型是否会拆某一种牌型的牌\n          枚举型牌型组合仅支持判断是否会拆 :straight-flush 一种类型的牌(包括加了红配之后成为同花顺的)\n          not-split-combi-type 是不应该拆牌的类型，比如不该拆同花顺 :straight-flush\n          combi-enum 是要检查的枚举型牌型组合，如 :\n            {:combi-type :straight-flush :cards [{:id \"..\" :num :3 :suit :s} {:id \"..\" :num :4 :suit :s}\n                                                 {:id \"..\" :num :5 :suit :s} {:id \"..\" :num :6 :suit :s} {:id \"..\" :num :7 :suit :s}]}\n          hand-cards-stats 是手牌的统计信息，包括各种点数牌的数量、同花顺牌型组合(枚举型)，如：\n            {:card-num-cnt {:3 2 :r 1 ...}\n             :straight-flush-combis [{:combi-type :straight-flush :cards [...]} {...}]}",
                    Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/robot.cljc"
                }));
            }
        }
    }

    public static class robot_expr_24
    {
        /// <summary>
        /// Registers StraightFlushSplitMethod under the :straight-flush dispatch value. The cast to
        /// MultiFn fails unless robot_expr_21.eval has bound the var first.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd.robot", "enum-split-one-type?").getRawRoot()).addMethod(
                Keyword.intern(null, "straight-flush"), new StraightFlushSplitMethod());
        }
    }

    public static class robot_expr_25
    {
        /// <summary>
        /// Installs NeverSplit as the :default method. Any dispatch value without its own method
        /// then makes enum-split-one-type? answer false instead of failing for a missing method.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd.robot", "enum-split-one-type?").getRawRoot()).addMethod(
                Keyword.intern(null, "default"), new NeverSplit());
        }
    }
}

/// <summary>
/// Closure over the two trailing arguments for use with some: each protected combination type
/// handed to invoke is forwarded to enum-split-one-type?, together with the two captured values.
/// </summary>
public class SplitOneTypeCheck : AFunction
{
    internal static Var SplitOneTypeVar;
    internal object NotSplitCombiType;
    internal object CombiEnum;

    static SplitOneTypeCheck()
    {
        // The var is resolved once per type, but its root is read on every call, so a later
        // rebinding or extension of the multimethod still takes effect.
        SplitOneTypeVar = RT.var("nornerio.gd.robot", "enum-split-one-type?");
    }

    public SplitOneTypeCheck()
    {
    }

    public override object invoke(object combiType)
    {
        return ((IFn)SplitOneTypeVar.getRawRoot()).invoke(combiType, NotSplitCombiType, CombiEnum);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Applies enum-split-one-type? across a list of protected types and is true when the candidate
/// combination would split cards of at least one of them.
/// </summary>
public class AnySplitOneType : AFunction, Magic.Function<bool, object, object, object>
{
    internal static Var SplitOneTypeVar;
    internal static Var SomeFn;

    static AnySplitOneType()
    {
        SplitOneTypeVar = RT.var("nornerio.gd.robot", "enum-split-one-type?");
        SomeFn = RT.var("clojure.core", "some");
    }

    public AnySplitOneType()
    {
    }

    public bool invokeTyped(object notSplitCombiTypes, object combiEnum, object handCardsStats)
    {
        // some stops at the first type whose method returns a truthy value. A nil or empty
        // notSplitCombiTypes makes some return nil, which booleanCast turns into false. Example:
        // types [:straight-flush] give a single call dispatched on :straight-flush.
        var some = (IFn)SomeFn.getRawRoot();
        var check = new SplitOneTypeCheck();
        // The fields are filled crosswise to their names. The combination goes into
        // NotSplitCombiType and the statistics into CombiEnum, so the multimethod receives (type,
        // combination, stats), matching its second and third parameters.
        check.NotSplitCombiType = combiEnum;
        check.CombiEnum = handCardsStats;
        return RT.booleanCast(some.invoke(check, notSplitCombiTypes));
    }

    public override object invoke(object notSplitCombiTypes, object combiEnum, object handCardsStats)
    {
        // Boxes the typed result into the shared True/False constants, so a caller going through
        // IFn gets a Clojure boolean.
        return invokeTyped(notSplitCombiTypes, combiEnum, handCardsStats) ? Magic.Constants.True : Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3) return false;
        return true;
    }
}

/// <summary>
/// Builds the set of :id values of a combination's :cards; a combination without :cards gives an
/// empty set. Cards are compared by :id only, so two cards with equal :num and :suit but different
/// ids stay distinct.
/// </summary>
public class CardIdSetOf : AFunction
{
    internal static Keyword IdKeyword;
    internal static Keyword CardsKeyword;
    internal static Var SetFn;
    internal static Var MapFn;

    static CardIdSetOf()
    {
        IdKeyword = Keyword.intern(null, "id");
        CardsKeyword = Keyword.intern(null, "cards");
        SetFn = RT.var("clojure.core", "set");
        MapFn = RT.var("clojure.core", "map");
    }

    public CardIdSetOf()
    {
    }

    public override object invoke(object combiEnum)
    {
        return ((IFn)SetFn.getRawRoot()).invoke(((IFn)MapFn.getRawRoot()).invoke(IdKeyword, ((IFn)CardsKeyword).invoke(combiEnum)));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Predicate for some over the hand's straight flushes: true when a straight flush shares between
/// one and four card ids with HandCardIds.
/// </summary>
public class SharesSomeCards : AFunction, Magic.Function<bool, object>
{
    internal static Var CountFn;
    internal static Var LessThanFn;
    internal static Var IntersectionFn;
    internal static Var CardIdsSetFn;
    /// <summary>
    /// Card ids of the candidate combination under test. StraightFlushSplitMethod sets this field
    /// before handing the predicate to some.
    /// </summary>
    internal object HandCardIds;

    static SharesSomeCards()
    {
        CountFn = RT.var("clojure.core", "count");
        LessThanFn = RT.var("clojure.core", "<");
        IntersectionFn = RT.var("clojure.set", "intersection");
        CardIdsSetFn = RT.var("nornerio.gd.robot", "combi-enum->cards-ids-set");
    }

    public SharesSomeCards()
    {
    }

    public bool invokeTyped(object combiEnum)
    {
        // The size of the intersection decides the case. 0 means the straight flush is untouched,
        // 5 means the candidate uses all of its five cards, and 1 to 4 means the candidate would
        // break it. Example: straight flush ids {a b c d e} with a candidate pair {a x} give a
        // count of 1, so true. A candidate that is that straight flush gives a count of 5, so
        // false.
        var cardIds = ((IFn)CardIdsSetFn.getRawRoot()).invoke(combiEnum);
        var count = RT.count(((IFn)IntersectionFn.getRawRoot()).invoke(HandCardIds, cardIds));
        return 0L < count && count < 5L;
    }

    public override object invoke(object combiEnum)
    {
        return invokeTyped(combiEnum) ? Magic.Constants.True : Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// The :straight-flush method of enum-split-one-type?: true when the candidate shares some, but not
/// all, of its cards with one of the first 20 straight flushes in the hand statistics.
/// </summary>
public class StraightFlushSplitMethod : AFunction, Magic.Function<bool, object, object, object>
{
    internal static Keyword StartLineKeyword;
    internal static Keyword StraightFlushCombisKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Var TakeFn;
    internal static Var CountFn;
    internal static Var LessThanFn;
    internal static Var IntersectionFn;
    internal static Var IsSeqFn;
    internal static Var CardIdsSetFn;
    internal static Var SomeFn;
    internal static Var SeqFn;

    static StraightFlushSplitMethod()
    {
        StartLineKeyword = Keyword.intern(null, "start-line");
        StraightFlushCombisKeyword = Keyword.intern(null, "straight-flush-combis");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        ColumnKeyword = Keyword.intern(null, "column");
        LineKeyword = Keyword.intern(null, "line");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        TakeFn = RT.var("clojure.core", "take");
        CountFn = RT.var("clojure.core", "count");
        LessThanFn = RT.var("clojure.core", "<");
        IntersectionFn = RT.var("clojure.set", "intersection");
        IsSeqFn = RT.var("clojure.core", "seq?");
        CardIdsSetFn = RT.var("nornerio.gd.robot", "combi-enum->cards-ids-set");
        SomeFn = RT.var("clojure.core", "some");
        SeqFn = RT.var("clojure.core", "seq");
    }

    public StraightFlushSplitMethod()
    {
    }

    public bool invokeTyped(object notSplitCombiType, object combiEnum, object handCardsStats)
    {
        var stats = handCardsStats;
        // Follows map destructuring. A seq of alternating keys and values, such as keyword
        // arguments, is turned into a hash map; any other value, including a map or nil, is used
        // as it is.
        var isSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(stats);
        var isSeqTrue = isSeq is bool
            ? (bool)isSeq
            : isSeq != null;
        var statsMap = isSeqTrue
            ? PersistentHashMap.create(
                (ISeq)((IFn)SeqFn.getRawRoot()).invoke((ISeq)stats))
            : stats;
        // When :straight-flush-combis is missing or nil, take below yields an empty sequence and
        // the method answers false.
        var straightFlushCombis = RT.get(statsMap, StraightFlushCombisKeyword);
        // The candidate's id set is computed once and shared by every test that some makes,
        // instead of once per straight flush.
        var cardIds = ((IFn)CardIdsSetFn.getRawRoot()).invoke(combiEnum);
        var some = (IFn)SomeFn.getRawRoot();
        var sharesSomeCards = new SharesSomeCards();
        sharesSomeCards.HandCardIds = cardIds;
        // Only the first 20 straight flushes are tested; any later ones never count as split. The
        // metadata on the predicate holds a source position and does not change its result.
        return RT.booleanCast(some.invoke(((IObj)sharesSomeCards).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
        {
            LineKeyword, 237, ColumnKeyword, 14, SourceSpanKeyword,
            RT.mapUniqueKeys(new object[]
            {
                StartLineKeyword, 237, StartColumnKeyword, 14, EndLineKeyword, 240, EndColumnKeyword,
                43
            })
        })), ((IFn)TakeFn.getRawRoot()).invoke((object)20L, straightFlushCombis)));
    }

    public override object invoke(object notSplitCombiType, object combiEnum, object handCardsStats)
    {
        return invokeTyped(notSplitCombiType, combiEnum, handCardsStats) ? Magic.Constants.True : Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3) return false;
        return true;
    }
}

public class NeverSplit : AFunction, Magic.Function<bool, object, object, object>
{
    public NeverSplit()
    {
    }

    /// <summary>
    /// All three arguments are ignored and the answer is always false.
    /// </summary>
    public bool invokeTyped(object notSplitCombiType, object combiEnum, object handCardsStats)
    {
        return false;
    }

    public override object invoke(object notSplitCombiType, object combiEnum, object handCardsStats)
    {
        return invokeTyped(notSplitCombiType, combiEnum, handCardsStats) ? Magic.Constants.True : Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3) return false;
        return true;
    }
}

/// <summary>
/// Predicate that is truthy only when its argument equals :straight-flush under Clojure =. It
/// returns the boxed result of = rather than a C# bool.
/// </summary>
public class IsStraightFlush : AFunction
{
    internal static Keyword StraightFlushKeyword;
    internal static Var EqualsFn;

    static IsStraightFlush()
    {
        StraightFlushKeyword = Keyword.intern(null, "straight-flush");
        EqualsFn = RT.var("clojure.core", "=");
    }

    public IsStraightFlush()
    {
    }

    public override object invoke(object combiType)
    {
        return ((IFn)EqualsFn.getRawRoot()).invoke(StraightFlushKeyword, combiType);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

public class StraightFlushStatsBuilder : AFunction
{
    internal static Keyword NumKeyword;
    internal static Keyword StraightFlushCombisKeyword;
    internal static Keyword StraightFlushKeyword;
    internal static Keyword CardNumCntKeyword;
    internal static Var EqualsFn;
    internal static Var CombisToCombiTypesFn;
    internal static Var FrequenciesFn;
    internal static Var MapFn;
    internal static Var FindCombisFn;
    internal static Var SomeFn;
    internal static Var MergeFn;

    static StraightFlushStatsBuilder()
    {
        NumKeyword = Keyword.intern(null, "num");
        StraightFlushCombisKeyword = Keyword.intern(null, "straight-flush-combis");
        StraightFlushKeyword = Keyword.intern(null, "straight-flush");
        CardNumCntKeyword = Keyword.intern(null, "card-num-cnt");
        EqualsFn = RT.var("clojure.core", "=");
        CombisToCombiTypesFn = RT.var("nornerio.gd.combination", "combis->combi-types");
        FrequenciesFn = RT.var("clojure.core", "frequencies");
        MapFn = RT.var("clojure.core", "map");
        FindCombisFn = RT.var("nornerio.gd.combination", "find-combis");
        SomeFn = RT.var("clojure.core", "some");
        MergeFn = RT.var("clojure.core", "merge");
    }

    public StraightFlushStatsBuilder()
    {
    }

    /// <summary>
    /// stats-hand-cards: how many cards of each :num the hand holds, and, when :straight-flush is
    /// among the types not to split, the straight flushes the hand can make.
    /// </summary>
    public override object invoke(object rules, object cards, object notSplitCombiTypes)
    {
        // Counts cards per :num with frequencies. Example: nums [:3 :3 :r] give {:card-num-cnt {:3
        // 2 :r 1}}.
        object stats = RT.mapUniqueKeys(CardNumCntKeyword, ((IFn)FrequenciesFn.getRawRoot()).invoke(((IFn)MapFn.getRawRoot()).invoke(NumKeyword, cards)));
        // A set used as a predicate returns its member. some therefore yields :straight-flush when
        // it appears in notSplitCombiTypes, and nil otherwise, including for a nil list.
        object wantFlush = ((IFn)SomeFn.getRawRoot()).invoke(RT.set(StraightFlushKeyword), notSplitCombiTypes);
        // find-combis is called with just [:straight-flush], and only when straight flushes are
        // wanted. Its result passes through combis->combi-types and is merged under
        // :straight-flush-combis, the key that StraightFlushSplitMethod reads.
        return RT.booleanCast(wantFlush)
            ? ((IFn)MergeFn.getRawRoot()).invoke(stats, RT.mapUniqueKeys(StraightFlushCombisKeyword, ((IFn)CombisToCombiTypesFn.getRawRoot()).invoke(((IFn)FindCombisFn.getRawRoot()).invoke(rules, cards, RT.vector(StraightFlushKeyword)))))
            : stats;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3) return false;
        return true;
    }
}

/// <summary>
/// Predicate that is true when a card's :num equals ExpectedNum under Clojure =. A card with no
/// :num matches only a nil ExpectedNum.
/// </summary>
public class HasSameNum : AFunction
{
    internal static Keyword NumKeyword;
    internal static Var EqualsFn;
    internal object ExpectedNum;

    static HasSameNum()
    {
        NumKeyword = Keyword.intern(null, "num");
        EqualsFn = RT.var("clojure.core", "=");
    }

    public HasSameNum()
    {
    }

    public override object invoke(object card)
    {
        return ((IFn)EqualsFn.getRawRoot()).invoke(ExpectedNum, ((IFn)NumKeyword).invoke(card));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Sort key for a combination: cards-avg-point of its :cards, with Context as the second argument.
/// ValidMovesFinder sets Context to the rules' level card number.
/// </summary>
public class CardsAvgPointOf : AFunction
{
    internal static Keyword CardsKeyword;
    internal static Var CardsAvgPointFn;
    internal object Context;

    static CardsAvgPointOf()
    {
        CardsKeyword = Keyword.intern(null, "cards");
        CardsAvgPointFn = RT.var("nornerio.gd.combination", "cards-avg-point");
    }

    public CardsAvgPointOf()
    {
    }

    public override object invoke(object combi)
    {
        return ((IFn)CardsAvgPointFn.getRawRoot()).invoke(((IFn)CardsKeyword).invoke(combi), Context);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Closure for enum-split-cards?. The element being tested is passed in the middle, between the
/// captured NotSplitCombiType and CombiEnum.
/// </summary>
public class EnumSplitCardsCheck : AFunction
{
    internal static Var EnumSplitCardsFn;
    internal object NotSplitCombiType;
    internal object CombiEnum;

    static EnumSplitCardsCheck()
    {
        EnumSplitCardsFn = RT.var("nornerio.gd.robot", "enum-split-cards?");
    }

    public EnumSplitCardsCheck()
    {
    }

    public override object invoke(object combi)
    {
        return ((IFn)EnumSplitCardsFn.getRawRoot()).invoke(NotSplitCombiType, combi, CombiEnum);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Closure for mapcat that turns one match into its valid moves through match-&gt;valid-moves,
/// using the captured seat, rules and Action. ValidMovesFinder passes the hand cards as Action.
/// </summary>
public class MatchValidMovesCall : AFunction
{
    internal static Var MatchValidMovesFn;
    internal object Position;
    internal object rules;
    internal object Action;

    static MatchValidMovesCall()
    {
        MatchValidMovesFn = RT.var("nornerio.gd.robot", "match->valid-moves");
    }

    public MatchValidMovesCall()
    {
    }

    public override object invoke(object match)
    {
        return ((IFn)MatchValidMovesFn.getRawRoot()).invoke(match, Position, rules, Action);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Predicate for remove that calls match-split-cards? with the match placed between the captured
/// protected types and statistics. A truthy answer drops the match.
/// </summary>
public class MatchSplitCardsCheck : AFunction
{
    internal static Var MatchSplitCardsFn;
    internal object NotSplitCombiType;
    internal object CombiEnum;

    static MatchSplitCardsCheck()
    {
        MatchSplitCardsFn = RT.var("nornerio.gd.robot", "match-split-cards?");
    }

    public MatchSplitCardsCheck()
    {
    }

    public override object invoke(object match)
    {
        return ((IFn)MatchSplitCardsFn.getRawRoot()).invoke(NotSplitCombiType, match, CombiEnum);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Predicate for remove that asks match-include-cards? whether a match holds cards of the captured
/// :not-include value.
/// </summary>
public class MatchIncludeCardsCheck : AFunction
{
    internal static Var MatchIncludeCardsFn;
    internal object NotIncludeCombi;

    static MatchIncludeCardsCheck()
    {
        MatchIncludeCardsFn = RT.var("nornerio.gd.robot", "match-include-cards?");
    }

    public MatchIncludeCardsCheck()
    {
    }

    public override object invoke(object match)
    {
        return ((IFn)MatchIncludeCardsFn.getRawRoot()).invoke(NotIncludeCombi, match);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Filter predicate that lets every match through when there is nothing to beat.
/// </summary>
public class MatchHigherCheck : AFunction
{
    internal static Var MatchHigherFn;
    internal object HigherThan;
    internal object Combi;

    static MatchHigherCheck()
    {
        MatchHigherFn = RT.var("nornerio.gd.combination", "match-higher?");
    }

    public MatchHigherCheck()
    {
    }

    public override object invoke(object match)
    {
        var higherThan = HigherThan;
        // Uses Clojure truthiness: nil and false both mean there is no table combination, so the
        // result is True without calling match-higher?. Otherwise the match is compared with
        // HigherThan, and Combi is passed as the third argument; in ValidMovesFinder that is the
        // level card number.
        return (higherThan is bool ? (bool)higherThan : higherThan != null)
            ? ((IFn)MatchHigherFn.getRawRoot()).invoke(match, HigherThan, Combi)
            : Magic.Constants.True;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

public class ValidMovesFinder : AFunction
{
    internal static Keyword CardsKeyword;
    internal static Var MapcatFn;
    internal static Var SortByFn;
    internal static Var CardsAvgPointFn;
    internal static Var FilterFn;
    internal static Var MatchSplitCardsFn;
    internal static Var MatchIncludeCardsFn;
    internal static Var MatchValidMovesFn;
    internal static Var EnumSplitCardsFn;
    internal static Var FirstFn;
    internal static Var RemoveFn;
    internal static Var MatchHigherFn;
    internal static Var FindCombiMatchesFn;
    /// <summary>
    /// RobotMoveSelector fills these fields for each type. Combis holds the table combination or
    /// nil, Level the level card number, Context the robot strategy map and Stats the hand
    /// statistics. Hand and Action both hold the seat's cards.
    /// </summary>
    internal object CombiType;
    internal object Position;
    internal object Action;
    internal object Hand;
    internal object rules;
    internal object Combis;
    internal object Stats;
    internal object Level;
    internal object Context;

    static ValidMovesFinder()
    {
        CardsKeyword = Keyword.intern(null, "cards");
        MapcatFn = RT.var("clojure.core", "mapcat");
        SortByFn = RT.var("clojure.core", "sort-by");
        CardsAvgPointFn = RT.var("nornerio.gd.combination", "cards-avg-point");
        FilterFn = RT.var("clojure.core", "filter");
        MatchSplitCardsFn = RT.var("nornerio.gd.robot", "match-split-cards?");
        MatchIncludeCardsFn = RT.var("nornerio.gd.robot", "match-include-cards?");
        MatchValidMovesFn = RT.var("nornerio.gd.robot", "match->valid-moves");
        EnumSplitCardsFn = RT.var("nornerio.gd.robot", "enum-split-cards?");
        FirstFn = RT.var("clojure.core", "first");
        RemoveFn = RT.var("clojure.core", "remove");
        MatchHigherFn = RT.var("nornerio.gd.combination", "match-higher?");
        FindCombiMatchesFn = RT.var("nornerio.gd.combination", "find-combi-matches");
    }

    public ValidMovesFinder()
    {
    }

    /// <summary>
    /// The seat's valid moves of one combination type: matches that beat Combis (when set) and
    /// neither split nor break into the types the strategy (Context) protects, weakest first.
    /// </summary>
    public override object invoke(object combiType)
    {
        // Searches Hand for matches of exactly one type, then runs them through
        // RobotStrategyFilter with the rules before the beat, split and include tests.
        object matches = new RobotStrategyFilter().invoke(rules, ((IFn)FindCombiMatchesFn.getRawRoot()).invoke(rules, Hand, RT.vector(combiType)));
        matches = ((IFn)FilterFn.getRawRoot()).invoke(new MatchHigherCheck { HigherThan = Combis, Combi = Level }, matches);
        // The strategy's :not-split and :not-include keys are read on every call; a strategy
        // without them passes nil to the checks.
        matches = ((IFn)RemoveFn.getRawRoot()).invoke(new MatchSplitCardsCheck { NotSplitCombiType = RT.get(Context, Keyword.intern(null, "not-split")), CombiEnum = Stats }, matches);
        matches = ((IFn)RemoveFn.getRawRoot()).invoke(new MatchIncludeCardsCheck { NotIncludeCombi = RT.get(Context, Keyword.intern(null, "not-include")) }, matches);
        // filter, remove and mapcat are lazy, but sort-by realises the whole sequence. Every
        // surviving match is therefore expanded into moves, even though RobotMoveSelector keeps
        // only the first.
        object moves = ((IFn)MapcatFn.getRawRoot()).invoke(new MatchValidMovesCall { Position = Position, rules = rules, Action = Hand }, matches);
        // sort-by is ascending, so the move with the lowest average card point, judged with the
        // level card number, comes first.
        return ((IFn)SortByFn.getRawRoot()).invoke(new CardsAvgPointOf { Context = Level }, moves);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

public class RobotMoveSelector : AFunction
{
    internal static Keyword NumKeyword;
    internal static Keyword NotIncludeKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword ActKeyword;
    internal static Keyword RulesKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword NotSplitKeyword;
    internal static Keyword RobotStrategyKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword PlayKeyword;
    internal static Keyword LevelCardNumKeyword;
    internal static Var MapcatFn;
    internal static Var EqualsFn;
    internal static Var SortByFn;
    internal static Var NthFn;
    internal static Var CardsAvgPointFn;
    internal static Var FilterFn;
    internal static Var IsSeqFn;
    internal static Var MatchSplitCardsFn;
    internal static Var MatchIncludeCardsFn;
    internal static Var StatsHandCardsFn;
    internal static Var MatchValidMovesFn;
    internal static Var EnumSplitCardsFn;
    internal static Var FirstFn;
    internal static Var SomeFn;
    internal static Var RemoveFn;
    internal static Var SeqFn;
    internal static Var MatchHigherFn;
    internal static Var FindCombiMatchesFn;
    internal static Var MergeFn;

    static RobotMoveSelector()
    {
        NumKeyword = Keyword.intern(null, "num");
        NotIncludeKeyword = Keyword.intern(null, "not-include");
        StartLineKeyword = Keyword.intern(null, "start-line");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        PosKeyword = Keyword.intern(null, "pos");
        ActKeyword = Keyword.intern(null, "act");
        RulesKeyword = Keyword.intern(null, "rules");
        ColumnKeyword = Keyword.intern(null, "column");
        LineKeyword = Keyword.intern(null, "line");
        NotSplitKeyword = Keyword.intern(null, "not-split");
        RobotStrategyKeyword = Keyword.intern(null, "robot-strategy");
        CardsKeyword = Keyword.intern(null, "cards");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        PlayersKeyword = Keyword.intern(null, "players");
        PlayKeyword = Keyword.intern(null, "play");
        LevelCardNumKeyword = Keyword.intern(null, "level-card-num");
        MapcatFn = RT.var("clojure.core", "mapcat");
        EqualsFn = RT.var("clojure.core", "=");
        SortByFn = RT.var("clojure.core", "sort-by");
        NthFn = RT.var("clojure.core", "nth");
        CardsAvgPointFn = RT.var("nornerio.gd.combination", "cards-avg-point");
        FilterFn = RT.var("clojure.core", "filter");
        IsSeqFn = RT.var("clojure.core", "seq?");
        MatchSplitCardsFn = RT.var("nornerio.gd.robot", "match-split-cards?");
        MatchIncludeCardsFn = RT.var("nornerio.gd.robot", "match-include-cards?");
        StatsHandCardsFn = RT.var("nornerio.gd.robot", "stats-hand-cards");
        MatchValidMovesFn = RT.var("nornerio.gd.robot", "match->valid-moves");
        EnumSplitCardsFn = RT.var("nornerio.gd.robot", "enum-split-cards?");
        FirstFn = RT.var("clojure.core", "first");
        SomeFn = RT.var("clojure.core", "some");
        RemoveFn = RT.var("clojure.core", "remove");
        SeqFn = RT.var("clojure.core", "seq");
        MatchHigherFn = RT.var("nornerio.gd.combination", "match-higher?");
        FindCombiMatchesFn = RT.var("nornerio.gd.combination", "find-combi-matches");
        MergeFn = RT.var("clojure.core", "merge");
    }

    public RobotMoveSelector()
    {
    }

    /// <summary>
    /// find-not-split-move: the first valid move, taking the combination types in the given order,
    /// that beats on-table-combi (nil when leading) and splits none of the strategy's protected
    /// cards; nil when there is none.
    /// </summary>
    public override object invoke(object state, object pos, object combiTypes, object onTableCombi)
    {
        object rules = RT.get(state, RulesKeyword);
        // Gets the seat's hand: nth of the players at pos, then :cards. On a vector of players, a
        // pos outside its range throws.
        object cards = RT.get(((IFn)NthFn.getRawRoot()).invoke(RT.get(state, PlayersKeyword), pos), CardsKeyword);
        object strategy = RT.get(rules, RobotStrategyKeyword);
        // The statistics are built once from the strategy's :not-split list and shared by every
        // type tried.
        object stats = ((IFn)StatsHandCardsFn.getRawRoot()).invoke(rules, cards, RT.get(strategy, NotSplitKeyword));
        // Types are tried in the given order and the loop stops at the first one with a move, so
        // the order acts as a priority. Example: with [:single :pair] the first sorted single is
        // returned if any exists, and pairs are looked at only when no single qualifies. An empty
        // or nil combiTypes returns nil.
        for (ISeq s = RT.seq(combiTypes); s != null; s = s.next())
        {
            ValidMovesFinder finder = new ValidMovesFinder { CombiType = s.first(), Position = pos, Action = cards, Hand = cards, rules = rules, Combis = onTableCombi, Stats = stats, Level = RT.get(rules, LevelCardNumKeyword), Context = strategy };
            // first of the sorted moves is nil when the type has no valid move, which moves the
            // loop on to the next type.
            object move = ((IFn)FirstFn.getRawRoot()).invoke(finder.invoke(s.first()));
            if (move != null) return move;
        }
        return null;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 4) return false;
        return true;
    }
}

/// <summary>
/// Sort key for a single card: card-point with the captured level card number.
/// </summary>
public class CardPointOf : AFunction
{
    internal static Var CardPointFn;
    internal object LevelCardNum;

    static CardPointOf()
    {
        CardPointFn = RT.var("nornerio.gd.combination", "card-point");
    }

    public CardPointOf()
    {
    }

    public override object invoke(object card)
    {
        return ((IFn)CardPointFn.getRawRoot()).invoke(card, LevelCardNum);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

public class NotSplitMoveSelector : AFunction
{
    internal static Keyword SingleKeyword;
    internal static Keyword PosKeyword;
    internal static Keyword ActKeyword;
    internal static Keyword RulesKeyword;
    internal static Keyword CombisPriorityKeyword;
    internal static Keyword LeaderKeyword;
    internal static Keyword RobotStrategyKeyword;
    internal static Keyword CombiTypeKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword LegalCombiTypesKeyword;
    internal static Keyword PlayKeyword;
    internal static Keyword LevelCardNumKeyword;
    internal static Var SortByFn;
    internal static Var TakeFn;
    internal static Var NthFn;
    internal static Var FilterFn;
    internal static Var IsSeqFn;
    internal static Var FindNotSplitMoveFn;
    internal static Var CardPointFn;
    internal static Var GetInFn;
    internal static Var SeqFn;

    static NotSplitMoveSelector()
    {
        SingleKeyword = Keyword.intern(null, "single");
        PosKeyword = Keyword.intern(null, "pos");
        ActKeyword = Keyword.intern(null, "act");
        RulesKeyword = Keyword.intern(null, "rules");
        CombisPriorityKeyword = Keyword.intern(null, "combis-priority");
        LeaderKeyword = Keyword.intern(null, "leader");
        RobotStrategyKeyword = Keyword.intern(null, "robot-strategy");
        CombiTypeKeyword = Keyword.intern(null, "combi-type");
        CardsKeyword = Keyword.intern(null, "cards");
        PlayersKeyword = Keyword.intern(null, "players");
        LegalCombiTypesKeyword = Keyword.intern(null, "legal-combi-types");
        PlayKeyword = Keyword.intern(null, "play");
        LevelCardNumKeyword = Keyword.intern(null, "level-card-num");
        SortByFn = RT.var("clojure.core", "sort-by");
        TakeFn = RT.var("clojure.core", "take");
        NthFn = RT.var("clojure.core", "nth");
        FilterFn = RT.var("clojure.core", "filter");
        IsSeqFn = RT.var("clojure.core", "seq?");
        FindNotSplitMoveFn = RT.var("nornerio.gd.robot", "find-not-split-move");
        CardPointFn = RT.var("nornerio.gd.combination", "card-point");
        GetInFn = RT.var("clojure.core", "get-in");
        SeqFn = RT.var("clojure.core", "seq");
    }

    public NotSplitMoveSelector()
    {
    }

    /// <summary>
    /// robot-play-leader-moves: leading, the weakest move of the first type in the strategy's
    /// leader priority (else the legal types) that splits nothing; failing that, the seat's
    /// weakest single card.
    /// </summary>
    public override object invoke(object state, object pos)
    {
        object rules = RT.get(state, RulesKeyword);
        object cards = RT.get(((IFn)NthFn.getRawRoot()).invoke(RT.get(state, PlayersKeyword), pos), CardsKeyword);
        // get-in yields nil when any key along :robot-strategy, :leader, :combis-priority is
        // missing, and only then are the rules' :legal-combi-types used. An empty priority list is
        // not nil, so it is kept.
        object types = ((IFn)GetInFn.getRawRoot()).invoke(rules, RT.vector(RobotStrategyKeyword, LeaderKeyword, CombisPriorityKeyword));
        if (types == null) types = RT.get(rules, LegalCombiTypesKeyword);
        // Drops :pass from the search, whether it came from the priority list or from the legal
        // types.
        types = ((IFn)FilterFn.getRawRoot()).invoke(new NotPassType(), types);
        // nil is passed as the table combination, so nothing has to be beaten.
        object move = ((IFn)FindNotSplitMoveFn.getRawRoot()).invoke(state, pos, types, null);
        if (move == null)
        {
            // Fallback: sorts the hand by card-point under the level card number and keeps the
            // lowest card. With an empty hand, RT.first gives nil and the move holds [nil].
            object weakest = ((IFn)TakeFn.getRawRoot()).invoke(1L, ((IFn)SortByFn.getRawRoot()).invoke(new CardPointOf { LevelCardNum = RT.get(rules, LevelCardNumKeyword) }, cards));
            move = RT.mapUniqueKeys(PosKeyword, pos, ActKeyword, PlayKeyword, CombiTypeKeyword, SingleKeyword, CardsKeyword, RT.vector(RT.first(weakest)));
        }
        // Wraps the move in a one-element vector, whether it came from the search or from the
        // fallback.
        return RT.vector(move);
    }

    /// <summary>
    /// Filter predicate that is false only for :pass, compared with Util.equiv.
    /// </summary>
    class NotPassType : AFunction
    {
        public override object invoke(object type) { return !Util.equiv(Keyword.intern(null, "pass"), type); }
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

/// <summary>
/// Same forwarding as MatchValidMovesCall: match-&gt;valid-moves with the captured seat, rules and
/// Action.
/// </summary>
public class ValidMovesCall : AFunction
{
    internal static Var MatchValidMovesFn;
    internal object Position;
    internal object rules;
    internal object Action;

    static ValidMovesCall()
    {
        MatchValidMovesFn = RT.var("nornerio.gd.robot", "match->valid-moves");
    }

    public ValidMovesCall()
    {
    }

    public override object invoke(object match)
    {
        return ((IFn)MatchValidMovesFn.getRawRoot()).invoke(match, Position, rules, Action);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

/// <summary>
/// Works like MatchHigherCheck but without its nil shortcut: match-higher? is called even when
/// HigherThan is nil.
/// </summary>
public class HigherMatchCheck : AFunction
{
    internal static Var MatchHigherFn;
    internal object HigherThan;
    internal object Combi;

    static HigherMatchCheck()
    {
        MatchHigherFn = RT.var("nornerio.gd.combination", "match-higher?");
    }

    public HigherMatchCheck()
    {
    }

    public override object invoke(object match)
    {
        return ((IFn)MatchHigherFn.getRawRoot()).invoke(match, HigherThan, Combi);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}
