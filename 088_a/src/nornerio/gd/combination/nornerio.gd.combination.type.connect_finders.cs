/*
 * Finds candidate card sets for the connected types: straight, straight flush, connected pairs and
 * connected triples. Each finder is added as a method of the find-type-cards multimethod.
 * point-interval-cards cuts per-point card groups into windows of consecutive points.
 * multi-connect-maybe-cards takes every choice of each-point-cnt cards from each point of a
 * window, combines them across points with a cartesian product, and flattens each combination into
 * a set. It then drops repeats and keeps only sets of the exact expected size. Each finder passes
 * those sets to verify-cards-types with its type keyword and the game context and joins the
 * results with mapcat; the straight-flush finder first splits the normal cards by suit.
 */
using System.Collections.Generic;

using clojure.lang;

/// <summary>
/// Root of point-interval-cards, the first stage of multi-connect-maybe-cards: it turns per-point
/// card groups into windows of n consecutive groups.
/// </summary>
public class PointIntervalCardsFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PointKey;
    internal static clojure.lang.Var TakeVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var IncVar;
    internal static clojure.lang.Var IterateVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var SecondVar;
    internal static clojure.lang.Var NumToPointVar;
    internal static clojure.lang.Var RestVar;
    static PointIntervalCardsFunction() {
        // The keyword :a is passed to num->point on every call, and the resulting point sets how
        // many windows are taken.
        PointKey = clojure.lang.Keyword.intern((string)null, "a");
        TakeVar = clojure.lang.RT.@var("clojure.core", "take");
        MinusVar = clojure.lang.RT.@var("clojure.core", "-");
        IncVar = clojure.lang.RT.@var("clojure.core", "inc");
        IterateVar = clojure.lang.RT.@var("clojure.core", "iterate");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        SecondVar = clojure.lang.RT.@var("clojure.core", "second");
        NumToPointVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "num->point");
        RestVar = clojure.lang.RT.@var("clojure.core", "rest");
    }
    public PointIntervalCardsFunction() {
    }
    /// <summary>
    /// Returns a lazy sequence in which each element holds n consecutive point groups.
    /// </summary>
    public override object invoke(object pointsCards, object n) {
        object acePoint = ((clojure.lang.IFn)NumToPointVar.getRawRoot()).invoke((object)PointKey);
        // Read the return from the inside out. map second takes the second element of every entry
        // of pointsCards, which is the card list of a [point cards] pair. iterate rest then makes
        // the lazy sequence of that list and all its suffixes. take keeps the first (inc acePoint)
        // - n suffixes, and the outer map cuts each suffix down to n groups.
        clojure.lang.IFn map = (clojure.lang.IFn)MapVar.getRawRoot();
        // Each window is cut to its first n groups, so later windows stay the same length as the
        // first one.
        TakeFirst takeFirst = new TakeFirst();
        // Example: with groups g1 to g6 and n = 3, the windows are [g1 g2 g3], [g2 g3 g4] and so
        // on. If pointsCards has too few groups for the window count, the last suffixes are short
        // or empty, since rest of an empty sequence is empty. The candidates of such windows fail
        // the count check in multi-connect-maybe-cards.
        takeFirst.n = n;
        // The window count is (inc ace-point) minus n: with the ace point p and n = 5 there are p
        // + 1 - 5 windows, each starting one rank later because rest drops the first group per
        // iteration. A result of zero or less gives no windows, so the call returns an empty
        // sequence.
        return map.invoke((object)takeFirst, (object)((clojure.lang.IFn)TakeVar.getRawRoot()).invoke((object)((clojure.lang.IFn)MinusVar.getRawRoot()).invoke((object)((clojure.lang.IFn)IncVar.getRawRoot()).invoke(acePoint), n), (object)((clojure.lang.IFn)IterateVar.getRawRoot()).invoke(RestVar.getRawRoot(), (object)((clojure.lang.IFn)MapVar.getRawRoot()).invoke(SecondVar.getRawRoot(), pointsCards))));
    }
    /// <summary>
    /// HasArity reports only the arity that invoke overrides; every function class in this file
    /// follows the same pattern.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination {
    /// <summary>
    /// Binds point-interval-cards and replaces its metadata with the arglist, the doc string and a
    /// source position. It must run before multi-connect-maybe-cards is first called, because that
    /// function fetches this var's root at call time.
    /// </summary>
    public static class type_expr_40 {
        public static void eval() {
            clojure.lang.Var pointIntervalCards = clojure.lang.RT.@var("nornerio.gd.combination.type", "point-interval-cards");
            pointIntervalCards.bindRoot((object)new PointIntervalCardsFunction());
            pointIntervalCards.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "points-cards"), clojure.lang.Symbol.intern((string)null, "n")})}), clojure.lang.Keyword.intern((string)null, "doc"), "对牌点可能牌分组取点数在指定范围内的牌进行二次分组，比如指定范围 5 ，则分组包括点数 1-5、2-6、3-7 等的牌\n  返回值是个列表，每个元素是一个分组列表，这列表里的牌点大小差在指定范围内，该列表里是按牌点分组的牌\n  如指定范围2的分组返回：\n    [[[♣a ♥2] [♣2 ♥2]]\n     [[♣2 ♥2] [♣3 ♥2]]\n     [[♣3 ♥2] [♥2]]\n     ...]", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)403, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)417, clojure.lang.Keyword.intern((string)null, "end-column"), (object)30}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)403, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
/// <summary>
/// Predicate that is true when a card collection holds exactly ExpectedCount items; it compares
/// with clojure's =, so the count and the expected number must be numerically equal.
/// </summary>
public class CountMatchesFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var CountVar;
    /// <summary>
    /// Set by multi-connect-maybe-cards to connect-len times each-point-cnt before the function is
    /// given to filter; while it is null, no collection matches.
    /// </summary>
    internal object ExpectedCount;
    static CountMatchesFunction() {
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
    }
    public CountMatchesFunction() {
    }
    public override object invoke(object cards) {
        // Example: with ExpectedCount 6, a set of five distinct cards gives false, and the filter
        // in multi-connect-maybe-cards drops it.
        return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)clojure.lang.RT.count(cards), ExpectedCount);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Flattens one level of nesting: a sequence of sequences becomes a single sequence.
/// </summary>
public class ConcatAllFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var ApplyVar;
    static ConcatAllFunction() {
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        ApplyVar = clojure.lang.RT.@var("clojure.core", "apply");
    }
    public ConcatAllFunction() {
    }
    /// <summary>
    /// Example: ((a b) (c)) becomes (a b c); an empty sequence of groups gives an empty sequence.
    /// In multi-connect-maybe-cards each group is one card combination per point.
    /// </summary>
    public override object invoke(object groups) {
        return ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), groups);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Takes one entry per inner group and yields every way of choosing one item from each, so one card
/// choice per point makes one candidate. An empty inner group yields no tuples at all.
/// </summary>
public class CartesianProductOfFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var CartesianProductVar;
    internal static clojure.lang.Var ApplyVar;
    static CartesianProductOfFunction() {
        CartesianProductVar = clojure.lang.RT.@var("clojure.math.combinatorics", "cartesian-product");
        ApplyVar = clojure.lang.RT.@var("clojure.core", "apply");
    }
    public CartesianProductOfFunction() {
    }
    public override object invoke(object group) {
        // Example: ((x1 x2) (y1)) gives (x1 y1) and (x2 y1). In multi-connect-maybe-cards the
        // group is one window's list of per-point combination lists, so each tuple holds one
        // combination for each point.
        return ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(CartesianProductVar.getRawRoot(), group);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Yields every unordered choice of Size cards from one point group. A group smaller than Size
/// yields nothing, which removes windows whose points lack enough cards.
/// </summary>
public class CombinationsOfSizeFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var CombinationsVar;
    /// <summary>
    /// Holds each-point-cnt, copied in by CombinationsPerGroupFunction, and is passed to
    /// combinations as the number of items to choose.
    /// </summary>
    internal object Size;
    static CombinationsOfSizeFunction() {
        CombinationsVar = clojure.lang.RT.@var("clojure.math.combinatorics", "combinations");
    }
    public CombinationsOfSizeFunction() {
    }
    public override object invoke(object cards) {
        // Example: cards (a b c) with Size 2 give (a b), (a c) and (b c); with Size 4 they give
        // nothing.
        return ((clojure.lang.IFn)CombinationsVar.getRawRoot()).invoke(cards, Size);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Applies the Size-card choice to every point group in a window; Source holds each-point-cnt.
/// </summary>
public class CombinationsPerGroupFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var CombinationsVar;
    internal static clojure.lang.Var MapVar;
    /// <summary>
    /// each-point-cnt, copied into a new CombinationsOfSizeFunction on every call, so each window
    /// gets its own mapper with the same size.
    /// </summary>
    internal object Source;
    static CombinationsPerGroupFunction() {
        CombinationsVar = clojure.lang.RT.@var("clojure.math.combinatorics", "combinations");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
    }
    public CombinationsPerGroupFunction() {
    }
    public override object invoke(object group) {
        clojure.lang.IFn map = (clojure.lang.IFn)MapVar.getRawRoot();
        CombinationsOfSizeFunction combinationsOfSize = new CombinationsOfSizeFunction();
        combinationsOfSize.Size = Source;
        // Example: a window of three point groups becomes a list of three combination lists, one
        // per point, which is the shape that CartesianProductOfFunction expects.
        return map.invoke((object)combinationsOfSize, group);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Arguments are an options map or seq with points-cards, the number of consecutive points
/// connect-len, and the number of cards each point must give each-point-cnt.
/// </summary>
public class MultiConnectMaybeCardsFunction : clojure.lang.AFunction {
    /// <summary>
    /// The position keywords are used only to build the metadata attached to the two helper
    /// functions inside invoke.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword PointsCardsKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var CombinationsVar;
    internal static clojure.lang.Var CartesianProductVar;
    internal static clojure.lang.Var MultiplyVar;
    internal static clojure.lang.Var PointIntervalCardsVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var DistinctVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var SeqVar;
    static MultiConnectMaybeCardsFunction() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        PointsCardsKey = clojure.lang.Keyword.intern((string)null, "points-cards");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        SetVar = clojure.lang.RT.@var("clojure.core", "set");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        CombinationsVar = clojure.lang.RT.@var("clojure.math.combinatorics", "combinations");
        CartesianProductVar = clojure.lang.RT.@var("clojure.math.combinatorics", "cartesian-product");
        MultiplyVar = clojure.lang.RT.@var("clojure.core", "*");
        PointIntervalCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "point-interval-cards");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        DistinctVar = clojure.lang.RT.@var("clojure.core", "distinct");
        ApplyVar = clojure.lang.RT.@var("clojure.core", "apply");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
    public MultiConnectMaybeCardsFunction() {
    }
    public override object invoke(object arg, object connectLen, object eachPointCnt) {
        object options = arg;
        // seq? is true only for seqs, not for vectors or maps, so a vector of keys and values is
        // used unchanged as optionsMap, and looking up :points-cards in it yields nil.
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(options);
        // A seq of alternating keys and values, as passed to a keyword-args style call, is turned
        // into a hash map here so the points-cards lookup below works the same way for a map and
        // for a seq argument.
        object optionsMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)options)) : options;
        // When points-cards is missing the lookup yields nil, and nil reaches point-interval-cards
        // as an empty collection, so no candidates come out.
        object pointsCards = clojure.lang.RT.@get(optionsMap, (object)PointsCardsKey);
        // totalCount is the exact size a finished candidate must have, for example 5 * 1 = 5 cards
        // for a straight, 3 * 2 = 6 for connected pairs and 2 * 3 = 6 for connected triples.
        object totalCount = ((clojure.lang.IFn)MultiplyVar.getRawRoot()).invoke(connectLen, eachPointCnt);
        // Each pipeline step gets its own local reference to a core function, fetched from the var
        // root when invoke runs.
        clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
        CountMatchesFunction countMatches = new CountMatchesFunction();
        // The expected size is the product computed above, so any set with fewer cards than
        // connect-len times each-point-cnt is filtered out.
        countMatches.ExpectedCount = totalCount;
        clojure.lang.IFn distinct = (clojure.lang.IFn)DistinctVar.getRawRoot();
        clojure.lang.IFn mapToSets = (clojure.lang.IFn)MapVar.getRawRoot();
        object toSet = SetVar.getRawRoot();
        clojure.lang.IFn mapConcat = (clojure.lang.IFn)MapVar.getRawRoot();
        ConcatAllFunction concatAll = new ConcatAllFunction();
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        // The attached metadata records only a source position; cartesianProduct is still the
        // function that mapcat calls for each window.
        clojure.lang.IObj cartesianProduct = ((clojure.lang.IObj)(object)new CartesianProductOfFunction()).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)425, ColumnKey, (object)19, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)425, StartColumnKey, (object)19, EndLineKey, (object)425, EndColumnKey, (object)67})}));
        clojure.lang.IFn mapCombinations = (clojure.lang.IFn)MapVar.getRawRoot();
        CombinationsPerGroupFunction combinationsPerGroup = new CombinationsPerGroupFunction();
        // Trace with connect-len 3 and each-point-cnt 2: a window of three groups holding 2, 3 and
        // 2 cards gives 1, 3 and 1 pair choices, so 3 cartesian tuples, each flattened to six
        // cards. A card listed under several points, as in the doc example of
        // point-interval-cards, can be chosen twice. The set collapses that card, the count falls
        // below 6 and the candidate is dropped. distinct also removes equal sets that come from
        // different windows.
        combinationsPerGroup.Source = eachPointCnt;
        // The pipeline runs from the innermost call outward: windows of connect-len points, then
        // each point group cut to every choice of each-point-cnt cards, then the cartesian product
        // across the points, then flattening, conversion to sets, distinct, and a count filter.
        return filter.invoke((object)countMatches, (object)distinct.invoke((object)mapToSets.invoke(toSet, (object)mapConcat.invoke((object)concatAll, (object)mapcat.invoke((object)cartesianProduct, (object)mapCombinations.invoke((object)((clojure.lang.IObj)(object)combinationsPerGroup).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)424, ColumnKey, (object)16, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)424, StartColumnKey, (object)16, EndLineKey, (object)424, EndColumnKey, (object)77})})), (object)((clojure.lang.IFn)PointIntervalCardsVar.getRawRoot()).invoke(pointsCards, connectLen)))))));
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination {
    /// <summary>
    /// Binds multi-connect-maybe-cards; its arglist destructures points-cards from the first
    /// argument, followed by connect-len and each-point-cnt.
    /// </summary>
    public static class type_expr_41 {
        public static void eval() {
            clojure.lang.Var multiConnectMaybeCards = clojure.lang.RT.@var("nornerio.gd.combination.type", "multi-connect-maybe-cards");
            multiConnectMaybeCards.bindRoot((object)new MultiConnectMaybeCardsFunction());
            multiConnectMaybeCards.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "points-cards")})}), clojure.lang.Symbol.intern((string)null, "connect-len"), clojure.lang.Symbol.intern((string)null, "each-point-cnt")})}), clojure.lang.Keyword.intern((string)null, "doc"), "取可能凑成连张的牌组合", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)419, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)429, clojure.lang.Keyword.intern((string)null, "end-column"), (object)45}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)419, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
/// <summary>
/// Checks one candidate set as a straight against the game context; the result is concatenated by
/// mapcat, so it must be a sequence, which may be empty.
/// </summary>
public class StraightCandidateVerifier : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StraightKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    /// <summary>
    /// Set by StraightFinder before the verifier is passed to mapcat, and passed unchanged as the
    /// third argument of verify-cards-types.
    /// </summary>
    internal object Context;
    static StraightCandidateVerifier() {
        StraightKey = clojure.lang.Keyword.intern((string)null, "straight");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
    }
    public StraightCandidateVerifier() {
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)VerifyCardsTypesVar.getRawRoot()).invoke((object)StraightKey, cards, Context);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Handles the straight method of find-type-cards: windows of five consecutive points with one card
/// each.
/// </summary>
public class StraightFinder : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StraightKey;
    internal static clojure.lang.Var MultiConnectMaybeCardsVar;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var DistinctVar;
    static StraightFinder() {
        StraightKey = clojure.lang.Keyword.intern((string)null, "straight");
        MultiConnectMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "multi-connect-maybe-cards");
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
        DistinctVar = clojure.lang.RT.@var("clojure.core", "distinct");
    }
    public StraightFinder() {
    }
    public override object invoke(object cardType, object options, object context) {
        // cardType is the find-type-cards dispatch value and is not read. options go to
        // multi-connect-maybe-cards as given, which does its own seq-to-map step.
        clojure.lang.IFn distinct = (clojure.lang.IFn)DistinctVar.getRawRoot();
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        // A new verifier is built on each call, so the context of one search is never shared with
        // another.
        StraightCandidateVerifier verifier = new StraightCandidateVerifier();
        verifier.Context = context;
        // distinct is applied again after verification because separate candidate sets can check
        // out to the same result.
        return distinct.invoke((object)mapcat.invoke((object)verifier, (object)((clojure.lang.IFn)MultiConnectMaybeCardsVar.getRawRoot()).invoke(options, (object)5L, (object)1L)));
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_42 {
        /// <summary>
        /// The cast needs find-type-cards to hold a MultiFn root when this runs, otherwise it
        /// throws an InvalidCastException. addMethod replaces any method already registered for
        /// :straight.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "straight"), (clojure.lang.IFn)new StraightFinder());
        }
    }
}
/// <summary>
/// Straight candidates for one options map, with five points and one card per point, shared by the
/// straight-flush search.
/// </summary>
public class StraightCandidates : clojure.lang.AFunction {
    internal static clojure.lang.Var MultiConnectMaybeCardsVar;
    static StraightCandidates() {
        MultiConnectMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "multi-connect-maybe-cards");
    }
    public StraightCandidates() {
    }
    public override object invoke(object options) {
        // Five points with one card each, so every kept candidate has exactly five cards, as for
        // StraightFinder.
        return ((clojure.lang.IFn)MultiConnectMaybeCardsVar.getRawRoot()).invoke(options, (object)5L, (object)1L);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Works like StraightCandidateVerifier but checks against :straight-flush; Context is copied in by
/// StraightFlushCandidates.
/// </summary>
public class StraightFlushVerifier : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StraightFlushKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal object Context;
    static StraightFlushVerifier() {
        StraightFlushKey = clojure.lang.Keyword.intern((string)null, "straight-flush");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
    }
    public StraightFlushVerifier() {
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)VerifyCardsTypesVar.getRawRoot()).invoke((object)StraightFlushKey, cards, Context);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Builds straight-flush candidates inside a single suit: the suit's cards, together with the
/// universal cards, are grouped by point through points-maybe-cards and passed to the five-point
/// search.
/// </summary>
public class StraightFlushCandidates : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PointsCardsKey;
    internal static clojure.lang.Keyword StraightFlushKey;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var PointsMaybeCardsVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    /// <summary>
    /// Context, PointsSource and universal are set by StraightFlushFinder before the function is
    /// used, and they are the same for every suit group it is applied to.
    /// </summary>
    internal object Context;
    internal clojure.lang.IFn PointsSource;
    internal object universal;
    static StraightFlushCandidates() {
        PointsCardsKey = clojure.lang.Keyword.intern((string)null, "points-cards");
        StraightFlushKey = clojure.lang.Keyword.intern((string)null, "straight-flush");
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        PointsMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "points-maybe-cards");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
    }
    public StraightFlushCandidates() {
    }
    /// <summary>
    /// cards is one suit's group of normal cards. points-maybe-cards gets universal first and the
    /// suit's cards second, and its result is wrapped as {:points-cards ...}. PointsSource
    /// therefore receives a map, and the seq-to-map step in multi-connect-maybe-cards leaves it as
    /// it is.
    /// </summary>
    public override object invoke(object cards) {
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        // A new verifier is built per suit and given the same context.
        StraightFlushVerifier verifier = new StraightFlushVerifier();
        verifier.Context = Context;
        // Every candidate is checked as a straight flush, and candidates that fail add nothing to
        // the result.
        return mapcat.invoke((object)verifier, (object)((clojure.lang.IFn)(object)PointsSource).invoke((object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{PointsCardsKey, ((clojure.lang.IFn)PointsMaybeCardsVar.getRawRoot()).invoke(universal, cards)})));
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Handles the straight-flush method of find-type-cards. It reads universal and normal-without-king
/// from the options and works on each suit on its own.
/// </summary>
public class StraightFlushFinder : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword NormalWithoutKingKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword PointsCardsKey;
    internal static clojure.lang.Keyword UniversalKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword StraightFlushKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var MultiConnectMaybeCardsVar;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var PointsMaybeCardsVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var GroupByVar;
    internal static clojure.lang.Var SeqVar;
    static StraightFlushFinder() {
        SuitKey = clojure.lang.Keyword.intern((string)null, "suit");
        NormalWithoutKingKey = clojure.lang.Keyword.intern((string)null, "normal-without-king");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        PointsCardsKey = clojure.lang.Keyword.intern((string)null, "points-cards");
        UniversalKey = clojure.lang.Keyword.intern((string)null, "universal");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        StraightFlushKey = clojure.lang.Keyword.intern((string)null, "straight-flush");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        MultiConnectMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "multi-connect-maybe-cards");
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        PointsMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "points-maybe-cards");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
        ValsVar = clojure.lang.RT.@var("clojure.core", "vals");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        GroupByVar = clojure.lang.RT.@var("clojure.core", "group-by");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
    public StraightFlushFinder() {
    }
    public override object invoke(object cardType, object arg, object context) {
        object options = arg;
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(options);
        // Same seq-to-map step as multi-connect-maybe-cards: a seq of keys and values becomes a
        // hash map, anything else is used as it is.
        object optionsMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)options)) : options;
        object universal = clojure.lang.RT.@get(optionsMap, (object)UniversalKey);
        // When normal-without-king is missing, group-by over nil gives an empty map, vals gives
        // nil and the mapcat below returns an empty sequence. Universal cards alone therefore
        // never form a candidate, because a suit takes part only when it has at least one normal
        // card.
        object normalCards = clojure.lang.RT.@get(optionsMap, (object)NormalWithoutKingKey);
        // Grouping by suit comes first so a candidate can only use normal cards of one suit. The
        // universal cards are given again to each suit's search.
        object suitGroups = ((clojure.lang.IFn)ValsVar.getRawRoot()).invoke((object)((clojure.lang.IFn)GroupByVar.getRawRoot()).invoke((object)SuitKey, normalCards));
        // One StraightCandidates is shared by all suits, and one StraightFlushCandidates carries
        // context and universal; mapcat passes each suit group to it in turn.
        clojure.lang.IFn straightCandidates = new StraightCandidates();
        StraightFlushCandidates suitCandidates = new StraightFlushCandidates();
        suitCandidates.Context = context;
        suitCandidates.PointsSource = straightCandidates;
        suitCandidates.universal = universal;
        // The attached metadata records only a source position; the function called for each suit
        // is still suitCandidates.
        clojure.lang.IObj suitCandidatesWithMeta = ((clojure.lang.IObj)(object)suitCandidates).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)441, ColumnKey, (object)23, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)441, StartColumnKey, (object)23, EndLineKey, (object)444, EndColumnKey, (object)95})}));
        // The candidates of all suits are joined. This step does no distinct of its own, unlike
        // the straight finder.
        return ((clojure.lang.IFn)MapcatVar.getRawRoot()).invoke((object)suitCandidatesWithMeta, suitGroups);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_43 {
        /// <summary>
        /// Same registration as for :straight; the cast again needs find-type-cards to be a
        /// MultiFn, and any earlier :straight-flush method is replaced.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "straight-flush"), (clojure.lang.IFn)new StraightFlushFinder());
        }
    }
}
/// <summary>
/// Works like StraightCandidateVerifier but checks against :connected-pairs; Context is set by
/// ConnectedPairsFinder.
/// </summary>
public class ConnectedPairsVerifier : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ConnectedPairsKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal object Context;
    static ConnectedPairsVerifier() {
        ConnectedPairsKey = clojure.lang.Keyword.intern((string)null, "connected-pairs");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
    }
    public ConnectedPairsVerifier() {
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)VerifyCardsTypesVar.getRawRoot()).invoke((object)ConnectedPairsKey, cards, Context);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Connected pairs: three consecutive points with two cards from each, six cards in all.
/// </summary>
public class ConnectedPairsFinder : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ConnectedPairsKey;
    internal static clojure.lang.Var MultiConnectMaybeCardsVar;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var DistinctVar;
    static ConnectedPairsFinder() {
        ConnectedPairsKey = clojure.lang.Keyword.intern((string)null, "connected-pairs");
        MultiConnectMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "multi-connect-maybe-cards");
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
        DistinctVar = clojure.lang.RT.@var("clojure.core", "distinct");
    }
    public ConnectedPairsFinder() {
    }
    public override object invoke(object cardType, object options, object context) {
        clojure.lang.IFn distinct = (clojure.lang.IFn)DistinctVar.getRawRoot();
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        ConnectedPairsVerifier verifier = new ConnectedPairsVerifier();
        verifier.Context = context;
        // 3 points times 2 cards gives candidates of exactly six cards. mapcat joins what
        // verify-cards-types returns for each candidate, and distinct removes repeated results;
        // cardType is not read.
        return distinct.invoke((object)mapcat.invoke((object)verifier, (object)((clojure.lang.IFn)MultiConnectMaybeCardsVar.getRawRoot()).invoke(options, (object)3L, (object)2L)));
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_44 {
        /// <summary>
        /// Registers ConnectedPairsFinder for :connected-pairs, replacing any earlier method for
        /// that value; find-type-cards must already hold a MultiFn.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "connected-pairs"), (clojure.lang.IFn)new ConnectedPairsFinder());
        }
    }
}
/// <summary>
/// Works like ConnectedPairsVerifier but checks against :connected-triples; Context is set by
/// ConnectedTriplesFinder.
/// </summary>
public class ConnectedTriplesVerifier : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ConnectedTriplesKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal object Context;
    static ConnectedTriplesVerifier() {
        ConnectedTriplesKey = clojure.lang.Keyword.intern((string)null, "connected-triples");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
    }
    public ConnectedTriplesVerifier() {
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)VerifyCardsTypesVar.getRawRoot()).invoke((object)ConnectedTriplesKey, cards, Context);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Connected triples: two consecutive points with three cards from each, six cards in all.
/// </summary>
public class ConnectedTriplesFinder : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ConnectedTriplesKey;
    internal static clojure.lang.Var MultiConnectMaybeCardsVar;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    internal static clojure.lang.Var DistinctVar;
    static ConnectedTriplesFinder() {
        ConnectedTriplesKey = clojure.lang.Keyword.intern((string)null, "connected-triples");
        MultiConnectMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "multi-connect-maybe-cards");
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
        DistinctVar = clojure.lang.RT.@var("clojure.core", "distinct");
    }
    public ConnectedTriplesFinder() {
    }
    public override object invoke(object cardType, object options, object context) {
        clojure.lang.IFn distinct = (clojure.lang.IFn)DistinctVar.getRawRoot();
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        ConnectedTriplesVerifier verifier = new ConnectedTriplesVerifier();
        verifier.Context = context;
        // 2 points times 3 cards also gives six-card candidates, but each point must supply three
        // cards, so a point group with fewer than three yields no combinations and removes every
        // window containing it.
        return distinct.invoke((object)mapcat.invoke((object)verifier, (object)((clojure.lang.IFn)MultiConnectMaybeCardsVar.getRawRoot()).invoke(options, (object)2L, (object)3L)));
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_45 {
        /// <summary>
        /// Registers ConnectedTriplesFinder for :connected-triples, replacing any earlier method
        /// for that value.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-cards").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "connected-triples"), (clojure.lang.IFn)new ConnectedTriplesFinder());
        }
    }
}
/// <summary>
/// Checks a candidate as a full house against the game context.
/// </summary>
public class FullHouseVerifier : clojure.lang.AFunction {
    internal static clojure.lang.Keyword FullHouseKey;
    internal static clojure.lang.Var VerifyCardsTypesVar;
    /// <summary>
    /// Passed unchanged as the third argument of verify-cards-types; it stays null until a caller
    /// sets it.
    /// </summary>
    internal object Context;
    static FullHouseVerifier() {
        FullHouseKey = clojure.lang.Keyword.intern((string)null, "full-house");
        VerifyCardsTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "verify-cards-types");
    }
    public FullHouseVerifier() {
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)VerifyCardsTypesVar.getRawRoot()).invoke((object)FullHouseKey, cards, Context);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Sorts cards by their num key in ascending order; sort-by is stable, so cards with equal num keep
/// their order.
/// </summary>
public class SortByNumFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Var SortByVar;
    static SortByNumFunction() {
        NumKey = clojure.lang.Keyword.intern((string)null, "num");
        SortByVar = clojure.lang.RT.@var("clojure.core", "sort-by");
    }
    public SortByNumFunction() {
    }
    public override object invoke(object cards) {
        // Example: cards with num 3, 1 and 3 come back as 1, 3, 3, with the two 3s in their input
        // order. A card without :num has a nil key, and compare puts nil before any number, so it
        // sorts first.
        return ((clojure.lang.IFn)SortByVar.getRawRoot()).invoke((object)NumKey, cards);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// True only when the collection has exactly five cards. invokeTyped gives a plain bool, and invoke
/// boxes that bool to the shared True and False constants.
/// </summary>
public class FiveCardsPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var CountVar;
    static FiveCardsPredicate() {
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
    }
    public FiveCardsPredicate() {
    }
    public bool invokeTyped(object cards) {
        // RT.count of null is 0, so nil gives false; four or six cards also give false.
        return clojure.lang.RT.count(cards) == 5L;
    }
    public override object invoke(object cards) {
        return invokeTyped(cards) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Joins a sequence of sequences into one sequence, one level deep.
/// </summary>
public class ConcatSequencesFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var ApplyVar;
    static ConcatSequencesFunction() {
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        ApplyVar = clojure.lang.RT.@var("clojure.core", "apply");
    }
    public ConcatSequencesFunction() {
    }
    public override object invoke(object sequences) {
        // Example: ((a) (b c) ()) becomes (a b c); empty inner sequences add nothing, and an empty
        // outer sequence gives an empty result.
        return ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), sequences);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
