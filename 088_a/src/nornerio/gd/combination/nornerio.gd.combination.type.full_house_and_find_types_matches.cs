/*
 * Finds full-house matches for the combination-type search and publishes a function that collects
 * matches for several combination types at once. FullHouseTriplePairMatcher is registered as the
 * :full-house method of the find-type-matches multimethod. It asks that multimethod for triple and
 * pair matches, then uses PairConditionMapper and ConditionPairMerger to join every triple with
 * every pair into one condition map. UniversalCountCheck filters those maps, and further functions
 * deduplicate and finish them. TypesMatchFinder pre-processes the cards, runs find-type-matches
 * for each requested type through BoundTypeMatcher, and drops duplicates before filtering valid
 * types. Each eval method installs its function, so both must run before the :full-house method or
 * find-types-matches can be called.
 */
using clojure.lang;
/// <summary>
/// Predicate over a merged triple-plus-pair condition map. It returns true only when the count of
/// :replace-conds is at most Limit and the collected :num values do not form a set of exactly one.
/// Limit and Cards must both be set before the first call.
/// </summary>
public class UniversalCountCheck : clojure.lang.AFunction, Magic.Function<bool, object>
{
    /// <summary>
    /// Interned keywords are one object per name, so lookups with these match the keys of maps
    /// built anywhere else with the same keyword.
    /// </summary>
    internal static clojure.lang.Keyword NumKeyword;
    internal static clojure.lang.Keyword FilterCondsKeyword;
    internal static clojure.lang.Keyword ReplaceCondsKeyword;

    /// <summary>
    /// Each use reads the var's root through getRawRoot, so a later redefinition of the core
    /// function is seen, but thread-local bindings are not.
    /// </summary>
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var NotEqualVar;
    /// <summary>
    /// Upper bound compared with the number of replace conditions; FullHouseTriplePairMatcher sets
    /// it from :universal-cnt.
    /// </summary>
    internal object Limit;
    /// <summary>
    /// Passed on as the predicate's Expected value; FullHouseTriplePairMatcher sets it from the
    /// universal-match result.
    /// </summary>
    internal object Cards;

    static UniversalCountCheck()
    {
        NumKeyword = clojure.lang.Keyword.intern((string)null, "num");
        FilterCondsKeyword = clojure.lang.Keyword.intern((string)null, "filter-conds");
        ReplaceCondsKeyword = clojure.lang.Keyword.intern((string)null, "replace-conds");
        SetVar = clojure.lang.RT.@var("clojure.core", "set");
        LastVar = clojure.lang.RT.@var("clojure.core", "last");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        NotEqualVar = clojure.lang.RT.@var("clojure.core", "not=");
    }

    public bool invokeTyped(object typeExprArg)
    {
        object typeExpr = typeExprArg;

        // A seq argument is read as alternating keys and values and turned into a hash map, so
        // keyword-style argument lists and plain maps are handled alike; any other value is used
        // as it is.
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(typeExpr);
        // The test uses Clojure truthiness: only false and nil count as not a seq.
        object exprMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)typeExpr)) : typeExpr;
        object filterConds = clojure.lang.RT.@get(exprMap, (object)FilterCondsKeyword);
        object replaceConds = clojure.lang.RT.@get(exprMap, (object)ReplaceCondsKeyword);

        // RT.count of nil is 0, so a map with no :replace-conds passes for any Limit of zero or
        // more.
        bool withinLimit = clojure.lang.Numbers.lte((long)clojure.lang.RT.count(replaceConds), Limit);
        bool result;

        // Too many replace conditions reject the map at once, without building the :num set.
        if (!withinLimit)
        {
            result = withinLimit;
        }
        else
        {
            // The one set size that is rejected.
            long expectedCount = 1L;
            clojure.lang.IFn setFn = (clojure.lang.IFn)SetVar.getRawRoot();
            clojure.lang.IFn mapFn = (clojure.lang.IFn)MapVar.getRawRoot();
            clojure.lang.Keyword numKey = NumKeyword;
            clojure.lang.IFn concatFn = (clojure.lang.IFn)ConcatVar.getRawRoot();
            clojure.lang.IFn filterFn = (clojure.lang.IFn)FilterVar.getRawRoot();
            NotEqualsItemPredicate predicate = new NotEqualsItemPredicate();
            predicate.Expected = Cards;
            // The :num values come from the filter conditions the predicate keeps plus the last
            // element of each replace condition, joined by concat. Example: values 7,7,7,9,9 give
            // the set {7,9}, count 2, result true; values 7,7,7,7,7 give {7}, count 1, result
            // false; no values at all give count 0, which also passes.
            result = !(expectedCount == clojure.lang.RT.count((object)setFn.invoke((object)mapFn.invoke((object)numKey, (object)concatFn.invoke((object)filterFn.invoke((object)predicate, filterConds), (object)((clojure.lang.IFn)MapVar.getRawRoot()).invoke(LastVar.getRawRoot(), replaceConds))))));
        }

        return result;
    }

    /// <summary>
    /// Boxed entry point for Clojure callers; it turns the bool from invokeTyped into Magic's true
    /// or false constant.
    /// </summary>
    public override object invoke(object typeExprArg)
    {
        return invokeTyped(typeExprArg) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    /// <summary>
    /// Reports support for exactly one argument, matching invoke(object).
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Joins one triple's card conditions with one pair's into a single map holding :filter-conds and
/// :replace-conds.
/// </summary>
public class ConditionPairMerger : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ReplaceKeyword;
    internal static clojure.lang.Keyword FilterCondsKeyword;
    internal static clojure.lang.Keyword FilterKeyword;
    internal static clojure.lang.Keyword ReplaceCondsKeyword;
    internal static clojure.lang.Keyword CardsCondKeyword;

    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var GetInVar;
    /// <summary>
    /// Triple match this merger is bound to; PairConditionMapper sets it before mapping the merger
    /// over the pairs.
    /// </summary>
    internal object triple;

    static ConditionPairMerger()
    {
        ReplaceKeyword = clojure.lang.Keyword.intern((string)null, "replace");
        FilterCondsKeyword = clojure.lang.Keyword.intern((string)null, "filter-conds");
        FilterKeyword = clojure.lang.Keyword.intern((string)null, "filter");
        ReplaceCondsKeyword = clojure.lang.Keyword.intern((string)null, "replace-conds");
        CardsCondKeyword = clojure.lang.Keyword.intern((string)null, "cards-cond");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        GetInVar = clojure.lang.RT.@var("clojure.core", "get-in");
    }

    //专门处理跟满堂红有关的牌型
    public override APersistentMap invokeTyped(object pair)
    {
        // Each output key concatenates the triple's list first and the pair's second, read from
        // [:cards-cond :filter] and [:cards-cond :replace]. A missing path gives nil from get-in,
        // which concat treats as empty. Example: a triple with replace [r1] and a pair with
        // replace [r2 r3] give :replace-conds (r1 r2 r3).
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{FilterCondsKeyword, ((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke((object)((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(triple, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{CardsCondKeyword, FilterKeyword})), (object)((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(pair, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{CardsCondKeyword, FilterKeyword}))), ReplaceCondsKeyword, ((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke((object)((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(triple, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{CardsCondKeyword, ReplaceKeyword})), (object)((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(pair, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{CardsCondKeyword, ReplaceKeyword})))});
    }

    /// <summary>
    /// Untyped entry point; returns the same map.
    /// </summary>
    public override object invoke(object pair)
    {
        return invokeTyped(pair);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// For one triple, yields the merged condition map with each pair in pairs.
/// </summary>
public class PairConditionMapper : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword ReplaceKeyword;
    internal static clojure.lang.Keyword FilterCondsKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword FilterKeyword;
    internal static clojure.lang.Keyword ReplaceCondsKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword CardsCondKeyword;

    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var GetInVar;
    /// <summary>
    /// Every pair match, shared by all calls; FullHouseTriplePairMatcher sets it once per
    /// full-house lookup.
    /// </summary>
    internal object pairs;

    static PairConditionMapper()
    {
        StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
        ReplaceKeyword = clojure.lang.Keyword.intern((string)null, "replace");
        FilterCondsKeyword = clojure.lang.Keyword.intern((string)null, "filter-conds");
        EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
        FilterKeyword = clojure.lang.Keyword.intern((string)null, "filter");
        ReplaceCondsKeyword = clojure.lang.Keyword.intern((string)null, "replace-conds");
        LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
        CardsCondKeyword = clojure.lang.Keyword.intern((string)null, "cards-cond");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        GetInVar = clojure.lang.RT.@var("clojure.core", "get-in");
    }

    /// <summary>
    /// Nothing here keeps a triple from being joined with a pair that has the same :num;
    /// UniversalCountCheck rejects such maps later. map is lazy, so the merges run only when
    /// consumed. With 3 pairs, each triple yields 3 maps, and mapcat over 2 triples yields 6.
    /// </summary>
    public override object invoke(object triple)
    {
        return ((clojure.lang.IFn)MapVar.getRawRoot()).invoke((object)((clojure.lang.IObj)(object)new ConditionPairMerger{triple = triple
		}).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)693, ColumnKeyword, (object)26, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)693, StartColumnKeyword, (object)26, EndLineKeyword, (object)695, EndColumnKeyword, (object)129})})), pairs);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Full-house method of find-type-matches: builds every triple-and-pair combination from the given
/// cards and keeps those that pass the universal-count and :num checks.
/// </summary>
public class FullHouseTriplePairMatcher : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword FullHouseKeyword;
    internal static clojure.lang.Keyword NumKeyword;
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword ReplaceKeyword;
    internal static clojure.lang.Keyword PairKeyword;
    internal static clojure.lang.Keyword FilterCondsKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword FilterKeyword;
    internal static clojure.lang.Keyword UniversalCountKeyword;
    internal static clojure.lang.Keyword ReplaceCondsKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword TripleKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword CardsCondKeyword;

    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var FindTypeMatchesVar;
    internal static clojure.lang.Var DeduplicateMatchCondsVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var UniversalMatchVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var GenMatchVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var NotEqualVar;

    static FullHouseTriplePairMatcher()
    {
        FullHouseKeyword = clojure.lang.Keyword.intern((string)null, "full-house");
        NumKeyword = clojure.lang.Keyword.intern((string)null, "num");
        StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
        ReplaceKeyword = clojure.lang.Keyword.intern((string)null, "replace");
        PairKeyword = clojure.lang.Keyword.intern((string)null, "pair");
        FilterCondsKeyword = clojure.lang.Keyword.intern((string)null, "filter-conds");
        EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
        FilterKeyword = clojure.lang.Keyword.intern((string)null, "filter");
        UniversalCountKeyword = clojure.lang.Keyword.intern((string)null, "universal-cnt");
        ReplaceCondsKeyword = clojure.lang.Keyword.intern((string)null, "replace-conds");
        LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
        TripleKeyword = clojure.lang.Keyword.intern((string)null, "triple");
        EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
        CardsCondKeyword = clojure.lang.Keyword.intern((string)null, "cards-cond");
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        SetVar = clojure.lang.RT.@var("clojure.core", "set");
        LastVar = clojure.lang.RT.@var("clojure.core", "last");
        FindTypeMatchesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-matches");
        DeduplicateMatchCondsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "deduplicate-match-conds");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        UniversalMatchVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "universal-match");
        GetInVar = clojure.lang.RT.@var("clojure.core", "get-in");
        GenMatchVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "gen-match");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        NotEqualVar = clojure.lang.RT.@var("clojure.core", "not=");
    }

    /// <summary>
    /// The second argument is what find-types-matches passes as the pre-processed cards. The same
    /// value goes on to the :triple and :pair lookups and also supplies :universal-cnt.
    /// </summary>
    public override object invoke(object combiType, object typeExprArg, object universalCards)
    {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(typeExprArg);
        // Same seq-to-map step as in UniversalCountCheck.
        object typeExpr = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)typeExprArg)) : typeExprArg;
        object expr = typeExpr;
        // Maximum number of replace conditions that one full-house combination may use.
        object universalCount = clojure.lang.RT.@get(typeExpr, (object)UniversalCountKeyword);
        object universalMatch = ((clojure.lang.IFn)UniversalMatchVar.getRawRoot()).invoke(universalCards);
        // Triples and pairs come from the same multimethod with the same arguments, so the :triple
        // and :pair methods must be registered before this method is called.
        object triples = ((clojure.lang.IFn)FindTypeMatchesVar.getRawRoot()).invoke((object)TripleKeyword, expr, universalCards);
        object pairs = ((clojure.lang.IFn)FindTypeMatchesVar.getRawRoot()).invoke((object)PairKeyword, expr, universalCards);
        clojure.lang.IFn outerMap = (clojure.lang.IFn)MapVar.getRawRoot();
        // Final stage, applied to each condition map that survives the filter and the
        // deduplication; the attached metadata holds only source-position keys.
        clojure.lang.IObj fullHouseMatcher = ((clojure.lang.IObj)(object)new FullHouseMatcher()).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)709, ColumnKeyword, (object)16, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)709, StartColumnKeyword, (object)16, EndLineKeyword, (object)710, EndColumnKeyword, (object)68})}));
        clojure.lang.IFn innerMap = (clojure.lang.IFn)MapVar.getRawRoot();
        // Applied to each deduplicated map, with the universal-match result as its Expected value.
        FilterConditionsUpdater updater = new FilterConditionsUpdater();
        updater.Expected = universalMatch;
        clojure.lang.IFn deduplicate = (clojure.lang.IFn)DeduplicateMatchCondsVar.getRawRoot();
        clojure.lang.IFn filterFn = (clojure.lang.IFn)FilterVar.getRawRoot();
        // Both fields are set before the filter first calls it; Limit is nil when the cards carry
        // no :universal-cnt.
        UniversalCountCheck countCheck = new UniversalCountCheck();
        countCheck.Limit = universalCount;
        countCheck.Cards = universalMatch;
        clojure.lang.IObj countCheckWithMeta = ((clojure.lang.IObj)(object)countCheck).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)698, ColumnKeyword, (object)19, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)698, StartColumnKeyword, (object)19, EndLineKeyword, (object)704, EndColumnKeyword, (object)49})}));
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        PairConditionMapper pairMapper = new PairConditionMapper();
        pairMapper.pairs = pairs;
        // Read from the inside out: mapcat with pairMapper over triples gives every triple-pair
        // map; filter keeps the maps countCheck accepts; deduplicate-match-conds takes that
        // sequence; the updater and then fullHouseMatcher are mapped over the result. map, filter
        // and mapcat are lazy, so the stages they run do their work only as the returned sequence
        // is read.
        return outerMap.invoke((object)fullHouseMatcher, (object)innerMap.invoke((object)updater, (object)deduplicate.invoke((object)filterFn.invoke((object)countCheckWithMeta, (object)mapcat.invoke((object)((clojure.lang.IObj)(object)pairMapper).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, (object)692, ColumnKeyword, (object)19, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, (object)692, StartColumnKeyword, (object)19, EndLineKeyword, (object)696, EndColumnKeyword, (object)32})})), triples)))));
    }

    public override bool HasArity(int arity)
    {
        // Exactly three arguments, the number find-type-matches passes through BoundTypeMatcher.
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination
{
    /// <summary>
    /// The cast needs the root of find-type-matches to already be a MultiFn when eval runs.
    /// addMethod replaces any method already stored under :full-house.
    /// </summary>
    public static class type_expr_68
    {
        public static void eval()
        {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "full-house"), (clojure.lang.IFn)new FullHouseTriplePairMatcher());
        }
    }
}
/// <summary>
/// Holds the cards and context fixed so that find-type-matches can be mapped over combination
/// types, with only the type changing per call.
/// </summary>
public class BoundTypeMatcher : clojure.lang.AFunction
{
    internal static clojure.lang.Var FindTypeMatchesVar;
    internal object Cards;
    internal object Context;

    static BoundTypeMatcher()
    {
        FindTypeMatchesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-matches");
    }

    public override object invoke(object combiType)
    {
        // Cards and Context become the second and third arguments of the multimethod, which
        // chooses its method by combiType.
        return ((clojure.lang.IFn)FindTypeMatchesVar.getRawRoot()).invoke(combiType, Cards, Context);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Function installed as the root of find-types-matches: returns the distinct matches, passed
/// through filter-valid-types, for every requested combination type.
/// </summary>
public class TypesMatchFinder : clojure.lang.AFunction
{
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var FindTypeMatchesVar;
    internal static clojure.lang.Var PreProcessCardsVar;
    internal static clojure.lang.Var DistinctVar;
    internal static clojure.lang.Var FilterValidTypesVar;

    static TypesMatchFinder()
    {
        MapcatVar = clojure.lang.RT.@var("clojure.core", "mapcat");
        FindTypeMatchesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "find-type-matches");
        PreProcessCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "pre-process-cards");
        DistinctVar = clojure.lang.RT.@var("clojure.core", "distinct");
        FilterValidTypesVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "filter-valid-types");
    }

    public override object invoke(object cards, object combiTypes, object universalCards)
    {
        // Cards are pre-processed once, together with the universal cards, and that result is
        // shared by every type's lookup.
        object processedCards = ((clojure.lang.IFn)PreProcessCardsVar.getRawRoot()).invoke(cards, universalCards);
        clojure.lang.IFn filterValidTypes = (clojure.lang.IFn)FilterValidTypesVar.getRawRoot();
        clojure.lang.IFn distinct = (clojure.lang.IFn)DistinctVar.getRawRoot();
        clojure.lang.IFn mapcat = (clojure.lang.IFn)MapcatVar.getRawRoot();
        // Both fields are set before mapcat calls the matcher.
        BoundTypeMatcher matcher = new BoundTypeMatcher();
        matcher.Cards = processedCards;
        matcher.Context = universalCards;
        // mapcat runs the matcher once per type and concatenates the match lists; distinct drops
        // later duplicates by value equality; filter-valid-types receives the rest. Example: for
        // types [:full-house :pair], a match that both lookups return is kept once, in the place
        // where it first occurs.
        return filterValidTypes.invoke((object)distinct.invoke((object)mapcat.invoke((object)matcher, combiTypes)));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
namespace nornerio.gd.combination
{
    public static class type_expr_69
    {
        /// <summary>
        /// The root is bound before the metadata is set. setMeta replaces whatever metadata the var
        /// held with arglists [cards combi-types universal-cards], a doc string, and
        /// source-position and file keys.
        /// </summary>
        public static void eval()
        {
            clojure.lang.Var typesMatchesVar = (clojure.lang.RT.var("nornerio.gd.combination.type", "find-types-matches") as clojure.lang.Var);
            typesMatchesVar.bindRoot((object)new TypesMatchFinder());
            typesMatchesVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "cards"), clojure.lang.Symbol.intern((string)null, "combi-types"), clojure.lang.Symbol.intern((string)null, "universal-cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "从一组牌中找出指定一组牌型的所有匹配", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)712, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)719, clojure.lang.Keyword.intern((string)null, "end-column"), (object)33}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)712, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
