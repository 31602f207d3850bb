/*
 * Checks whether a six-card hand can form three consecutive pairs, using wildcard cards to fill
 * gaps, and builds the replacement cards that make it work. `CardsSimpleInfo` summarises a hand:
 * its wildcards, its real cards grouped by number, the group count, and the lowest and highest
 * points. `VerifyConnectedPairs` rejects hands that cannot fit. It then hands two-group hands to
 * `UniversalPairIn3Pair`, which tries each pair position through `ConnectedPairsType`. Other hands
 * are reduced with `AppendSingleReplace` into one list of replacements. The entry point is the
 * `verify-cards-types` multimethod, so each `Bind` must run before the functions are looked up.
 */
using System.Collections.Concurrent;
using clojure.lang;
using AS = clojure.lang.APersistentSet;
using AM = clojure.lang.APersistentMap;
using AV = clojure.lang.APersistentVector;
using IF = clojure.lang.IFn;
using CF = clojure.lang.AFunction;
using KW = clojure.lang.Keyword;
using Magic;

/// <summary>
/// Callable Clojure function of three arguments: cards, wildcard cards, and a flag saying whether A
/// may count as one point below 2. It returns a map summarising the hand.
/// </summary>
public class CardsSimpleInfo : CF
{
    /// <summary>
    /// The keywords and Vars are resolved once, in the static constructor. Each call reads the
    /// Var's current root through `getRawRoot`, so a later `bindRoot` on those Vars is seen by
    /// later calls.
    /// </summary>
    internal static KW SuitKey;
    internal static KW NumKey;
    internal static KW NormalGroupKey;
    internal static KW GroupCountKey;
    internal static KW MaxPointKey;
    internal static KW HaveKingKey;
    internal static KW UniversalKey;
    internal static KW PointsKey;
    internal static KW NormalKey;
    internal static KW MinPointKey;
    internal static KW JKey;
    internal static Var EqualsVar;
    internal static Var CountVar;
    internal static Var MaxVar;
    internal static Var IsSeqVar;
    internal static Var KeysVar;
    internal static Var MapVar;
    internal static Var ApplyVar;
    internal static Var GroupCardsVar;
    internal static Var MinVar;
    internal static Var GroupByVar;
    internal static Var NumsToPointsVar;
    internal static Var SomeVar;
    internal static Var SeqVar;

    static CardsSimpleInfo()
    {
        SuitKey = (KW)RT.keyword(null, "suit");
        NumKey = (KW)RT.keyword(null, "num");
        NormalGroupKey = (KW)RT.keyword(null, "normal-group");
        GroupCountKey = (KW)RT.keyword(null, "group-cnt");
        MaxPointKey = (KW)RT.keyword(null, "max-point");
        HaveKingKey = (KW)RT.keyword(null, "have-king?");
        UniversalKey = (KW)RT.keyword(null, "universal");
        PointsKey = (KW)RT.keyword(null, "points");
        NormalKey = (KW)RT.keyword(null, "normal");
        MinPointKey = (KW)RT.keyword(null, "min-point");
        JKey = (KW)RT.keyword(null, "j");
        EqualsVar = RT.var("clojure.core", "=");
        CountVar = RT.var("clojure.core", "count");
        MaxVar = RT.var("clojure.core", "max");
        IsSeqVar = RT.var("clojure.core", "seq?");
        KeysVar = RT.var("clojure.core", "keys");
        MapVar = RT.var("clojure.core", "map");
        ApplyVar = RT.var("clojure.core", "apply");
        GroupCardsVar = RT.var("nornerio.gd.combination.type", "group-cards");
        MinVar = RT.var("clojure.core", "min");
        GroupByVar = RT.var("clojure.core", "group-by");
        NumsToPointsVar = RT.var("nornerio.gd.combination.type", "nums->points");
        SomeVar = RT.var("clojure.core", "some");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CardsSimpleInfo()
        : base()
    {
    }

    public override APersistentMap invokeTyped(object cards, object universalCards, object canAAsOne)
    {
        // `group-cards` splits the hand into real and wildcard cards. If it returns a seq rather
        // than a map, the seq is turned into a hash map, following Clojure's rules for map
        // destructuring, so the key lookups below work either way.
        object info = ((IFn)GroupCardsVar.getRawRoot()).invoke(cards, universalCards);
        object infoMap;
        if (!RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(info)))
        {
            infoMap = info;
        }
        else
        {
            IFn seqFn = (IFn)SeqVar.getRawRoot();
            infoMap = PersistentHashMap.create((ISeq)seqFn.invoke(info));
        }
        info = infoMap;
        object universal = RT.get(info, UniversalKey);
        object normal = RT.get(info, NormalKey);
        // `group-by :num` builds a map from each number to the vector of real cards with that
        // number. For example, real cards 3,3,4,5,5 give three groups with sizes 2, 1 and 2.
        object normalGroup = ((IFn)GroupByVar.getRawRoot()).invoke(NumKey, normal);
        // The suit is read from each real card for the joker test, so a joker among the real
        // cards rules out the hand for callers that check it.
        bool haveKing = RT.booleanCast(((IFn)SomeVar.getRawRoot()).invoke(new JokerCheckFn(), ((IFn)MapVar.getRawRoot()).invoke(SuitKey, normal)));
        // The number of distinct numbers among the real cards. Wildcards are not counted.
        int groupCount = RT.count(normalGroup);
        // Points are computed once per distinct number, not once per card. `canAAsOne` is passed
        // through so that A can also be scored below 2 when the caller allows it.
        object points = ((IFn)NumsToPointsVar.getRawRoot()).invoke(((IFn)KeysVar.getRawRoot()).invoke(normalGroup), canAAsOne);
        object maxPointValue;
        // An empty points sequence, such as a hand of only wildcards, would make `apply max` fail.
        // `max-point` and `min-point` therefore fall back to -1 in that case, which gives a span
        // of 0 between them.
        if (RT.booleanCast(((IFn)SeqVar.getRawRoot()).invoke(points)))
        {
            IFn applyFn = (IFn)ApplyVar.getRawRoot();
            maxPointValue = applyFn.invoke(MaxVar.getRawRoot(), points);
        }
        else
        {
            maxPointValue = -1L;
        }
        object maxPoint = maxPointValue;
        object minPointValue;
        if (RT.booleanCast(((IFn)SeqVar.getRawRoot()).invoke(points)))
        {
            IFn applyFn2 = (IFn)ApplyVar.getRawRoot();
            minPointValue = applyFn2.invoke(MinVar.getRawRoot(), points);
        }
        else
        {
            minPointValue = -1L;
        }
        object minPoint = minPointValue;
        // The `have-king?` result is boxed into a real boolean, so the map never holds a raw
        // truthy value.
        return (AM)RT.mapUniqueKeys(UniversalKey, universal, NormalKey, normal, NormalGroupKey, normalGroup, GroupCountKey, groupCount, PointsKey, points, MaxPointKey, maxPoint, MinPointKey, minPoint, HaveKingKey, haveKing ? true : false);
    }

    public override object invoke(object cards, object universalCards, object canAAsOne)
    {
        return invokeTyped(cards, universalCards, canAAsOne);
    }

    /// <summary>
    /// Only the three-argument call is supported.
    /// </summary>
    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}

namespace nornerio.gd.combination
{
    /// <summary>
    /// 函数cards-simple-info的定义
    /// </summary>
    public static class type_expr_16
    {
        /// <summary>
        /// 绑定函数cards-simple-info及其元数据
        /// </summary>
        public static void Bind()
        {
            // Binds a new `CardsSimpleInfo` as the root of `cards-simple-info` and marks it
            // private. This must run before `VerifyConnectedPairs` is called, because that class
            // reads the Var's root on every call.
            var var = RT.var("nornerio.gd.combination.type", "cards-simple-info");
            var.bindRoot(new CardsSimpleInfo());
            var.setMeta(RT.mapUniqueKeys(RT.keyword(null, "private"), true, RT.keyword(null, "arglists"), PersistentList.create(new object[]{(AV)RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "universal-cards"), Symbol.intern(null, "can-a-as-1?"))}), RT.keyword(null, "doc"), "简要收集牌组的信息，方便后续处理，属于提取的公共小函数\n  计算点数时，A 可以是比2小一点", RT.keyword(null, "source-span"), RT.mapUniqueKeys(RT.keyword(null, "start-line"), 138, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 150, RT.keyword(null, "end-column"), 73), RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 138, RT.keyword(null, "file"), @"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
        }
    }
}

/// <summary>
/// One-argument closure used to build a connected-pairs result for one candidate point. It carries
/// the hand in its three instance fields, which the caller must set before the first call.
/// </summary>
public class ConnectedPairsType : CF
{
    internal static KW SuitKey;
    internal static KW NumKey;
    internal static KW SKey;
    internal static KW ConnectedPairsKey;
    internal static Var GenTypeVar;
    internal static Var PointToNumVar;
    internal static Var GenReplaceCardsVar;
    /// <summary>
    /// These fields are passed unchanged to `gen-type`. A call made before they are set passes null
    /// for each of them.
    /// </summary>
    internal object cards;
    internal object universal;
    internal object normal;

    static ConnectedPairsType()
    {
        SuitKey = (KW)RT.keyword(null, "suit");
        NumKey = (KW)RT.keyword(null, "num");
        SKey = (KW)RT.keyword(null, "s");
        ConnectedPairsKey = (KW)RT.keyword(null, "connected-pairs");
        GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");
        PointToNumVar = RT.var("nornerio.gd.combination.type", "point->num");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
    }

    public override object invoke(object point)
    {
        // Turns the point back into a number and asks `gen-replace-cards` for two cards of that
        // number with suit `:s`. Together these form the pair that the two wildcards stand in for.
        object replaceCards = ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(RT.mapUniqueKeys(NumKey, ((IFn)PointToNumVar.getRawRoot()).invoke(point), SuitKey, SKey), 2L);
        // The result is a connected-pairs type built from the original hand plus those two
        // replacement cards.
        return ((IFn)GenTypeVar.getRawRoot()).invoke(ConnectedPairsKey, cards, universal, normal, replaceCards);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Handles a hand whose real cards form two number groups. It finds every point where the two
/// wildcards could sit as the third pair and returns a vector holding one connected-pairs result
/// per candidate point.
/// </summary>
public class UniversalPairIn3Pair : CF
{
    internal static KW SuitKey;
    internal static KW NumKey;
    internal static KW StartLineKey;
    internal static KW SourceSpanKey;
    internal static KW ElseKey;
    internal static KW EndColumnKey;
    internal static KW SKey;
    internal static KW ColumnKey;
    internal static KW LineKey;
    internal static KW EndLineKey;
    internal static KW TwoKey;
    internal static KW StartColumnKey;
    internal static KW ConnectedPairsKey;
    internal static KW AKey;
    internal static Var EqualsVar;
    internal static Var SetVar;
    internal static Var GenTypeVar;
    internal static Var PointToNumVar;
    internal static Var MinusVar;
    internal static Var IncVar;
    internal static Var MaxVar;
    internal static Var MapVectorVar;
    internal static Var DecVar;
    internal static Var MapVar;
    internal static Var GenReplaceCardsVar;
    internal static Var ApplyVar;
    internal static Var MinVar;
    internal static Var NumToPointVar;
    internal static Var NumsToPointsVar;

    static UniversalPairIn3Pair()
    {
        SuitKey = (KW)RT.keyword(null, "suit");
        NumKey = (KW)RT.keyword(null, "num");
        StartLineKey = (KW)RT.keyword(null, "start-line");
        SourceSpanKey = (KW)RT.keyword(null, "source-span");
        ElseKey = (KW)RT.keyword(null, "else");
        EndColumnKey = (KW)RT.keyword(null, "end-column");
        SKey = (KW)RT.keyword(null, "s");
        ColumnKey = (KW)RT.keyword(null, "column");
        LineKey = (KW)RT.keyword(null, "line");
        EndLineKey = (KW)RT.keyword(null, "end-line");
        TwoKey = (KW)RT.keyword(null, "2");
        StartColumnKey = (KW)RT.keyword(null, "start-column");
        ConnectedPairsKey = (KW)RT.keyword(null, "connected-pairs");
        AKey = (KW)RT.keyword(null, "a");
        EqualsVar = RT.var("clojure.core", "=");
        SetVar = RT.var("clojure.core", "set");
        GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");
        PointToNumVar = RT.var("nornerio.gd.combination.type", "point->num");
        MinusVar = RT.var("clojure.core", "-");
        IncVar = RT.var("clojure.core", "inc");
        MaxVar = RT.var("clojure.core", "max");
        MapVectorVar = RT.var("clojure.core", "mapv");
        DecVar = RT.var("clojure.core", "dec");
        MapVar = RT.var("clojure.core", "map");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
        ApplyVar = RT.var("clojure.core", "apply");
        MinVar = RT.var("clojure.core", "min");
        NumToPointVar = RT.var("nornerio.gd.combination.type", "num->point");
        NumsToPointsVar = RT.var("nornerio.gd.combination.type", "nums->points");
    }

    /// <summary>
    /// Arguments come in the order `cards`, `normal`, `universal`. This differs from
    /// `VerifyConnectedPairs`, which reads them from `cards-simple-info`.
    /// </summary>
    public override object invoke(object cards, object normal, object universal)
    {
        // The points are put in a set, so duplicate numbers collapse to one entry. `true` lets A
        // count below 2, matching the flag `VerifyConnectedPairs` passes when it builds its
        // summary.
        object points = ((IFn)SetVar.getRawRoot()).invoke(((IFn)NumsToPointsVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(NumKey, normal), true));
        object maxPoint = ((IFn)ApplyVar.getRawRoot()).invoke(MaxVar.getRawRoot(), points);
        object minPoint = ((IFn)ApplyVar.getRawRoot()).invoke(MinVar.getRawRoot(), points);
        // The cases are tested in order. A gap of exactly 2 (points 3 and 5) can only be filled in
        // the middle, giving [4]. If the top point equals A's point, the pair can only go below,
        // giving [min-1]. If the bottom point is one below 2's point, A is already used as low, so
        // the pair can only go above, giving [max+1]. Otherwise both ends are open, so points 3
        // and 4 give [2, 5].
        object pairPoints = RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(2L, ((IFn)MinusVar.getRawRoot()).invoke(maxPoint, minPoint))) ? RT.vector(((IFn)IncVar.getRawRoot()).invoke(minPoint)) : (RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(maxPoint, ((IFn)NumToPointVar.getRawRoot()).invoke(AKey))) ? RT.vector(((IFn)DecVar.getRawRoot()).invoke(minPoint)) : (RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(minPoint, ((IFn)DecVar.getRawRoot()).invoke(((IFn)NumToPointVar.getRawRoot()).invoke(TwoKey)))) ? RT.vector(((IFn)IncVar.getRawRoot()).invoke(maxPoint)) : RT.vector(((IFn)DecVar.getRawRoot()).invoke(minPoint), ((IFn)IncVar.getRawRoot()).invoke(maxPoint))));
        IFn mapvFn = (IFn)MapVectorVar.getRawRoot();
        // A fresh closure is built on every call so that it captures this hand. Its fields are
        // filled in before it is wrapped with metadata and mapped.
        ConnectedPairsType function = new ConnectedPairsType();
        function.cards = cards;
        function.universal = universal;
        function.normal = normal;
        object pairTypeFn = ((IObj)function).withMeta(RT.mapUniqueKeys(LineKey, 165, ColumnKey, 12, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 165, StartColumnKey, 12, EndLineKey, 167, EndColumnKey, 81)));
        // `mapv` calls the closure once per candidate point. The result is a vector of one or two
        // connected-pairs types, in the same order as `pairPoints`.
        return mapvFn.invoke(pairTypeFn, pairPoints);
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}

namespace nornerio.gd.combination
{
    /// <summary>
    /// 函数universal-pair-in-3-pair的定义
    /// </summary>
    public static class type_expr_17
    {
        /// <summary>
        /// 绑定函数universal-pair-in-3-pair及其元数据
        /// </summary>
        public static void Bind()
        {
            var var = RT.var("nornerio.gd.combination.type", "universal-pair-in-3-pair");
            var.bindRoot(new UniversalPairIn3Pair());
            var.setMeta(RT.mapUniqueKeys(RT.keyword(null, "private"), true, RT.keyword(null, "arglists"), PersistentList.create(new object[]{(AV)RT.vector(Symbol.intern(null, "cards"), Symbol.intern(null, "normal"), Symbol.intern(null, "universal"))}), RT.keyword(null, "doc"), "两张万能牌以一对牌的形式去拼3对牌型，即这组牌里另外的4张普通牌已经组成了两对,返回可能的牌型识别结果\n  两张万能牌可以作为小对、也可以做为大对，存在两种可能牌型组合。另外还要看是否已经到顶或到底。\n  内部函数，约定牌组已经确定是4张普通牌已经组成了两对再加两张万能牌，此处不做检查", RT.keyword(null, "source-span"), RT.mapUniqueKeys(RT.keyword(null, "start-line"), 152, RT.keyword(null, "start-column"), 2, RT.keyword(null, "end-line"), 168, RT.keyword(null, "end-column"), 34), RT.keyword(null, "column"), 2, RT.keyword(null, "line"), 152, RT.keyword(null, "file"), @"/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
        }
    }
}

/// <summary>
/// Predicate on a map entry of number and cards. It is true when that number has at most two real
/// cards.
/// </summary>
public class HasAtMostTwoCards : CF, Function<bool, object>
{
    internal static Var CountVar;
    internal static Var SecondVar;

    static HasAtMostTwoCards()
    {
        CountVar = RT.var("clojure.core", "count");
        SecondVar = RT.var("clojure.core", "second");
    }

    public bool invokeTyped(object entry)
    {
        // `second` of the entry is the vector of cards for one number, so the predicate compares
        // the group size against 2.
        return Numbers.lte((long)RT.count(((IFn)SecondVar.getRawRoot()).invoke(entry)), 2L);
    }

    public override object invoke(object entry)
    {
        // The typed result is boxed for callers that use the plain `IFn` interface.
        return invokeTyped(entry) ? true : false;
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Reducing step over the number groups. It adds one replacement card for each number that has
/// exactly one real card, completing that number into a pair.
/// </summary>
public class AppendSingleReplace : CF
{
    internal static Var EqualsVar;
    internal static Var CountVar;
    internal static Var NthVar;
    internal static Var ConcatVar;
    internal static Var GenReplaceCardsVar;
    internal static Var FirstVar;

    static AppendSingleReplace()
    {
        EqualsVar = RT.var("clojure.core", "=");
        CountVar = RT.var("clojure.core", "count");
        NthVar = RT.var("clojure.core", "nth");
        ConcatVar = RT.var("clojure.core", "concat");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
        FirstVar = RT.var("clojure.core", "first");
    }

    public override object invoke(object res, object entry)
    {
        object pair = entry;
        // The entry is split into its number and its card vector with `nth`. A missing position
        // yields null instead of an error.
        object num = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
        object groupCards = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
        // A group of one card gets one replacement, based on that card, appended to the sequence
        // built so far. Groups of two cards add nothing, so the accumulator passes through
        // unchanged.
        return 1L == RT.count(groupCards) ? ((IFn)ConcatVar.getRawRoot()).invoke(res, ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(groupCards), 1L)) : res;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// The `connected-pairs` case of the `verify-cards-types` multimethod. It returns null when the
/// hand cannot be three consecutive pairs. Otherwise it returns a vector of one or more possible
/// type results.
/// </summary>
public class VerifyConnectedPairs : CF
{
    internal static KW NormalGroupKey;
    internal static KW StartLineKey;
    internal static KW SourceSpanKey;
    internal static KW GroupCountKey;
    internal static KW MaxPointKey;
    internal static KW HaveKingKey;
    internal static KW UniversalKey;
    internal static KW EndColumnKey;
    internal static KW NormalKey;
    internal static KW ColumnKey;
    internal static KW MinPointKey;
    internal static KW LineKey;
    internal static KW EndLineKey;
    internal static KW StartColumnKey;
    internal static KW ConnectedPairsKey;
    internal static Var EqualsVar;
    internal static Var GenTypeVar;
    internal static Var EveryVar;
    internal static Var MinusVar;
    internal static Var CountVar;
    internal static Var NotVar;
    internal static Var NthVar;
    internal static Var IsSeqVar;
    internal static Var UniversalPairIn3PairVar;
    internal static Var ConcatVar;
    internal static Var ReduceVar;
    internal static Var GenReplaceCardsVar;
    internal static Var CardsSimpleInfoVar;
    internal static Var SecondVar;
    internal static Var FirstVar;
    internal static Var SeqVar;

    static VerifyConnectedPairs()
    {
        NormalGroupKey = (KW)RT.keyword(null, "normal-group");
        StartLineKey = (KW)RT.keyword(null, "start-line");
        SourceSpanKey = (KW)RT.keyword(null, "source-span");
        GroupCountKey = (KW)RT.keyword(null, "group-cnt");
        MaxPointKey = (KW)RT.keyword(null, "max-point");
        HaveKingKey = (KW)RT.keyword(null, "have-king?");
        UniversalKey = (KW)RT.keyword(null, "universal");
        EndColumnKey = (KW)RT.keyword(null, "end-column");
        NormalKey = (KW)RT.keyword(null, "normal");
        ColumnKey = (KW)RT.keyword(null, "column");
        MinPointKey = (KW)RT.keyword(null, "min-point");
        LineKey = (KW)RT.keyword(null, "line");
        EndLineKey = (KW)RT.keyword(null, "end-line");
        StartColumnKey = (KW)RT.keyword(null, "start-column");
        ConnectedPairsKey = (KW)RT.keyword(null, "connected-pairs");
        EqualsVar = RT.var("clojure.core", "=");
        GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");
        EveryVar = RT.var("clojure.core", "every?");
        MinusVar = RT.var("clojure.core", "-");
        CountVar = RT.var("clojure.core", "count");
        NotVar = RT.var("clojure.core", "not");
        NthVar = RT.var("clojure.core", "nth");
        IsSeqVar = RT.var("clojure.core", "seq?");
        UniversalPairIn3PairVar = RT.var("nornerio.gd.combination.type", "universal-pair-in-3-pair");
        ConcatVar = RT.var("clojure.core", "concat");
        ReduceVar = RT.var("clojure.core", "reduce");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
        CardsSimpleInfoVar = RT.var("nornerio.gd.combination.type", "cards-simple-info");
        SecondVar = RT.var("clojure.core", "second");
        FirstVar = RT.var("clojure.core", "first");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object cardsType, object cards, object universalCards)
    {
        // The summary is built with A allowed below 2, so that A-2-3 can count as consecutive
        // pairs.
        object info = ((IFn)CardsSimpleInfoVar.getRawRoot()).invoke(cards, universalCards, true);
        object infoMap;
        // This uses the same map-or-seq handling as `CardsSimpleInfo`, in case the summary arrives
        // as a seq.
        if (!RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(info)))
        {
            infoMap = info;
        }
        else
        {
            IFn seqFn = (IFn)SeqVar.getRawRoot();
            infoMap = PersistentHashMap.create((ISeq)seqFn.invoke(info));
        }
        info = infoMap;
        object universal = RT.get(info, UniversalKey);
        object normal = RT.get(info, NormalKey);
        object normalGroup = RT.get(info, NormalGroupKey);
        object groupCount = RT.get(info, GroupCountKey);
        object maxPoint = RT.get(info, MaxPointKey);
        object minPoint = RT.get(info, MinPointKey);
        object haveKing = RT.get(info, HaveKingKey);
        // Each check runs only when every earlier check has passed. The first check requires
        // exactly six cards in total, counting wildcards.
        bool valid = 6L == RT.count(cards);
        if (valid)
        {
            // More than three distinct real numbers cannot fit into three pairs.
            valid = Numbers.lte(groupCount, 3L);
        }
        if (valid)
        {
            // A hand with a joker among its real cards is rejected.
            valid = !RT.booleanCast(haveKing);
        }
        if (valid)
        {
            IFn everyFn = (IFn)EveryVar.getRawRoot();
            // A number with three or more real cards cannot sit inside pairs. `every?` also
            // returns true for an empty group map, so a hand of only wildcards passes this check.
            valid = RT.booleanCast(everyFn.invoke(new HasAtMostTwoCards(), normalGroup));
        }
        if (valid)
        {
            // The span from the lowest to the highest point must be at most 2, so the real cards
            // fit inside three consecutive points. For example, points 3 and 5 pass, but points 3
            // and 6 fail.
            valid = Numbers.lte(((IFn)MinusVar.getRawRoot()).invoke(maxPoint, minPoint), 2L);
        }
        object result;
        if (!valid)
        {
            result = null;
        }
        else
        {
            // With two groups there can be more than one valid placement, so that case is handed
            // to `universal-pair-in-3-pair`, which already returns a vector.
            object isTwoGroups = ((IFn)EqualsVar.getRawRoot()).invoke(groupCount, 2L);
            if (RT.booleanCast(isTwoGroups))
            {
                result = ((IFn)UniversalPairIn3PairVar.getRawRoot()).invoke(cards, normal, universal);
            }
            else
            {
                IFn reduceFn = (IFn)ReduceVar.getRawRoot();
                // For three groups, each one-card group is completed with one replacement. Real
                // cards 3,3,4,5,5 plus one wildcard give a single replacement, for 4. For one or
                // zero groups, no group has exactly one card, so the replacement list stays empty.
                object appendFn = ((IObj)new AppendSingleReplace()).withMeta(RT.mapUniqueKeys(LineKey, 181, ColumnKey, 38, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 181, StartColumnKey, 38, EndLineKey, 184, EndColumnKey, 46)));
                object replaceCards = reduceFn.invoke(appendFn, PersistentVector.EMPTY, normalGroup);
                IFn genTypeFn = (IFn)GenTypeVar.getRawRoot();
                // The single result is wrapped in a vector, so both branches return the same
                // shape.
                result = RT.vector(genTypeFn.invoke(ConnectedPairsKey, cards, universal, normal, replaceCards));
            }
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}

namespace nornerio.gd.combination
{
    /// <summary>
    /// 函数verify-cards-types对connected-pairs的实现
    /// </summary>
    public static class type_expr_18
    {
        /// <summary>
        /// 注册verify-cards-types对connected-pairs的实现
        /// </summary>
        public static void Bind()
        {
            ((MultiFn)RT.var("nornerio.gd.combination.type", "verify-cards-types").getRawRoot()).addMethod(RT.keyword(null, "connected-pairs"), new VerifyConnectedPairs());
        }
    }
}

/// <summary>
/// Predicate on a map entry of number and cards. It is true when that number has at most three real
/// cards.
/// </summary>
public class HasAtMostThreeCards : CF, Function<bool, object>
{
    internal static Var CountVar;
    internal static Var SecondVar;

    static HasAtMostThreeCards()
    {
        CountVar = RT.var("clojure.core", "count");
        SecondVar = RT.var("clojure.core", "second");
    }

    /// <summary>
    /// The group size is compared against 3 in the same way `HasAtMostTwoCards` compares it against
    /// 2.
    /// </summary>
    public bool invokeTyped(object entry)
    {
        return Numbers.lte((long)RT.count(((IFn)SecondVar.getRawRoot()).invoke(entry)), 3L);
    }

    public override object invoke(object entry)
    {
        return invokeTyped(entry) ? true : false;
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Reducing step that requests replacements so that each number reaches three cards. A group of one
/// asks for 2 and a group of two asks for 1.
/// </summary>
public class AppendReplaceByCount : CF
{
    internal static Var CountVar;
    internal static Var NthVar;
    internal static Var ConcatVar;
    internal static Var GenReplaceCardsVar;
    internal static Var FirstVar;

    static AppendReplaceByCount()
    {
        CountVar = RT.var("clojure.core", "count");
        NthVar = RT.var("clojure.core", "nth");
        ConcatVar = RT.var("clojure.core", "concat");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
        FirstVar = RT.var("clojure.core", "first");
    }

    public override object invoke(object res, object entry)
    {
        object pair = entry;
        object num = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
        object groupCards = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
        object result;
        // The switch is on the number of real cards with this number. `group-by` never produces an
        // empty group, so the cases that occur are 1, 2 or more.
        switch (RT.count(groupCards))
        {
            // One real card needs two replacements, based on that card, to reach three.
            case 1:
                result = ((IFn)ConcatVar.getRawRoot()).invoke(res, ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(groupCards), 2L));
                break;
            // Two real cards need one replacement to reach three.
            case 2:
                result = ((IFn)ConcatVar.getRawRoot()).invoke(res, ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(groupCards), 1L));
                break;
            // A group with three or more cards is left as it is, and the accumulator is returned
            // unchanged.
            default:
                result = res;
                break;
        }

        return result;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
