/*
 * Implements the matching functions behind find-connects, fill-match-conds and the :pass method of
 * find-type-matches. FindConnects cuts the point entries of the hand, without kings, into sliding
 * windows of connect-len. FillConnectedMatches turns each window into lack data through
 * connect-lacks and passes it to FillMatchConds. FillMatchConds expands that data into match
 * conditions using zero, one or two universal cards, and GenMatchFromSection wraps each condition
 * into a match map through gen-match. Keywords and vars are resolved once in static constructors,
 * function vars are read at call time, and results built with map, mapcat and concat are lazy.
 */
using clojure.lang;
using Var = clojure.lang.Var;

/// <summary>
/// Two-argument function bound to fill-match-conds. It gathers three groups: the plain conditions
/// when nothing is lacking, the fills that use one universal card, and the fills that use exactly
/// two. It then deduplicates the groups and post-processes them.
/// </summary>
public class FillMatchConds : AFunction
{
    public override object invoke(object connectLacks, object universalCards)
    {
        object lacks = ToMap(connectLacks);
        object lacksTriple = RT.get(lacks, LacksTripleKey);
        object eachPointCnt = RT.get(lacks, EachPointCntKey);
        object totalLack = RT.get(lacks, TotalLackKey);
        // RT.count of nil is 0, so a missing card list skips both universal branches.
        int universalCount = RT.count(universalCards);
        // Computed once and shared by every extend and fill call below, and by UpdateFilterConds.
        object universalMatch = Fn(UniversalMatchVar).invoke(universalCards);

        RepeatByCount repeatByCount = new RepeatByCount();
        repeatByCount.Item = eachPointCnt;
        object repeatWithMeta = ((IObj)repeatByCount).withMeta(RT.mapUniqueKeys(
            LineKey, 552, ColumnKey, 40,
            SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 552, StartColumnKey, 40, EndLineKey, 552, EndColumnKey, 90)));
        // The concatenation of what RepeatByCount, holding each-point-cnt, returns for each
        // lacks-triple element; it stays lazy until a branch consumes it.
        object filterConds = Fn(MapcatVar).invoke(repeatWithMeta, lacksTriple);

        UpdateFilterConds updateFilterConds = new UpdateFilterConds();
        updateFilterConds.Value = universalMatch;

        // With nothing lacking, the unfilled conditions already form one complete match.
        object noLackMatches = RT.booleanCast(Fn(EqualVar).invoke(totalLack, 0L))
            ? RT.vector(RT.mapUniqueKeys(FilterCondsKey, filterConds))
            : null;

        object oneUniversalMatches = null;
        // A value that passes the test but is neither 0 nor 1, such as -1, reaches the throw when
        // any universal card is held.
        if (Numbers.lte(totalLack, 1L) && universalCount > 0)
        {
            if (IsCase(totalLack, 0))
            {
                // Lack 0: extend-replace-one starts from the full filter conditions with an empty
                // replace list.
                oneUniversalMatches = Fn(ExtendReplaceOneVar).invoke(filterConds, PersistentVector.EMPTY, universalMatch);
            }
            else if (IsCase(totalLack, 1))
            {
                // Lack 1: the single fill-lack result is wrapped in a vector so that concat adds
                // it as one element.
                oneUniversalMatches = RT.vector(Fn(FillLackVar).invoke(lacksTriple, eachPointCnt, universalMatch));
            }
            else
            {
                throw NoMatchingClause(totalLack);
            }
        }

        object twoUniversalMatches = null;
        // The count must be exactly 2, so a hand with three or more universal cards gets only the
        // one-card group.
        if (Numbers.lte(totalLack, 2L) && universalCount == 2)
        {
            if (IsCase(totalLack, 0))
            {
                // Lack 0 with two cards: extend-replace-one runs once. ExtendReplaceOneFromPair,
                // holding the same universal match, is then mapcat over its results, and what each
                // result yields is concatenated.
                ExtendReplaceOneFromPair extendFromPair = new ExtendReplaceOneFromPair();
                extendFromPair.UnivMatch = universalMatch;
                twoUniversalMatches = Fn(MapcatVar).invoke(extendFromPair,
                    Fn(ExtendReplaceOneVar).invoke(filterConds, PersistentVector.EMPTY, universalMatch));
            }
            else if (IsCase(totalLack, 1))
            {
                // Lack 1 with two cards: fill-lack covers the gap, then extend-replace-one
                // continues from the filled :filter-conds and :replace-conds. ToMap accepts the
                // filled result as either a map or a seq.
                object filled = ToMap(Fn(FillLackVar).invoke(lacksTriple, eachPointCnt, universalMatch));
                twoUniversalMatches = Fn(ExtendReplaceOneVar).invoke(
                    RT.get(filled, FilterCondsKey), RT.get(filled, ReplaceCondsKey), universalMatch);
            }
            else if (IsCase(totalLack, 2))
            {
                // Lack 2 with two cards: a single fill-lack call covers both gaps.
                twoUniversalMatches = RT.vector(Fn(FillLackVar).invoke(lacksTriple, eachPointCnt, universalMatch));
            }
            else
            {
                throw NoMatchingClause(totalLack);
            }
        }

        // Example: total-lack 1 with two universal cards gives a nil plain group, a one-element
        // fill-lack vector and the extend-replace-one results. With total-lack 3 all three groups
        // are nil, and concat yields an empty seq.
        object allMatches = Fn(ConcatVar).invoke(noLackMatches, oneUniversalMatches, twoUniversalMatches);
        // Duplicates are removed first; UpdateFilterConds, holding the universal match, is then
        // mapped over every remaining condition.
        return Fn(MapVar).invoke(updateFilterConds, Fn(DeduplicateMatchCondsVar).invoke(allMatches));
    }

    private static IFn Fn(Var fnVar)
    {
        // Reads the root binding on every call and ignores thread-local bindings, so a rebinding
        // of the root is seen right away.
        return (IFn)fnVar.getRawRoot();
    }

    private static object ToMap(object value)
    {
        // Mirrors map destructuring: a seq argument is read as alternating keys and values, and
        // any other value is returned as given, for RT.get to look up.
        return RT.booleanCast(Fn(SeqPredVar).invoke(value))
            ? PersistentHashMap.create((ISeq)Fn(SeqVar).invoke(value))
            : value;
    }

    private static bool IsCase(object value, int expected)
    {
        // The value must be a non-char number that converts to the expected int and is also equiv
        // to it, so conversion alone cannot match.
        return Util.IsNonCharNumeric(value)
            && Util.ConvertToInt(value) == expected
            && Util.equiv(value, (object)expected);
    }

    private static System.ArgumentException NoMatchingClause(object value)
    {
        // Builds the error raised by a case with no matching clause, with the value appended, for
        // example "No matching clause: -1".
        return new System.ArgumentException((string)Fn(StrVar).invoke("No matching clause: ", value));
    }

    public override bool HasArity(int i)
    {
        // Only the two-argument call is supported.
        if (i != 2)
        {
            return false;
        }

        return true;
    }

    internal static Keyword NumKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword FilterCondsKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword ReplaceCondsKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword LacksTripleKey;
    internal static Keyword TotalLackKey;
    internal static Keyword EachPointCntKey;
    internal static Var MapcatVar;
    internal static Var EqualVar;
    internal static Var StrVar;
    internal static Var DeduplicateMatchCondsVar;
    internal static Var RepeatVar;
    internal static Var CountVar;
    internal static Var NthVar;
    internal static Var FilterVar;
    internal static Var SeqPredVar;
    internal static Var UpdateVar;
    internal static Var MapVar;
    internal static Var ConcatVar;
    internal static Var FillLackVar;
    internal static Var GreaterVar;
    internal static Var UniversalMatchVar;
    internal static Var ExtendReplaceOneVar;
    internal static Var SeqVar;
    internal static Var NotEqualVar;

    static FillMatchConds()
    {
        // Runs once, before first use; interned keywords are shared instances, so lookups by these
        // keys match the keys callers build.
        NumKey = Keyword.intern((string) null, "num");
        StartLineKey = Keyword.intern((string) null, "start-line");
        SourceSpanKey = Keyword.intern((string) null, "source-span");
        FilterCondsKey = Keyword.intern((string) null, "filter-conds");
        EndColumnKey = Keyword.intern((string) null, "end-column");
        ColumnKey = Keyword.intern((string) null, "column");
        ReplaceCondsKey = Keyword.intern((string) null, "replace-conds");
        LineKey = Keyword.intern((string) null, "line");
        EndLineKey = Keyword.intern((string) null, "end-line");
        StartColumnKey = Keyword.intern((string) null, "start-column");
        LacksTripleKey = Keyword.intern((string) null, "lacks-triple");
        TotalLackKey = Keyword.intern((string) null, "total-lack");
        EachPointCntKey = Keyword.intern((string) null, "each-point-cnt");
        MapcatVar = RT.var("clojure.core", "mapcat");
        EqualVar = RT.var("clojure.core", "=");
        StrVar = RT.var("clojure.core", "str");
        DeduplicateMatchCondsVar = RT.var("nornerio.gd.combination.type", "deduplicate-match-conds");
        RepeatVar = RT.var("clojure.core", "repeat");
        CountVar = RT.var("clojure.core", "count");
        NthVar = RT.var("clojure.core", "nth");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredVar = RT.var("clojure.core", "seq?");
        UpdateVar = RT.var("clojure.core", "update");
        MapVar = RT.var("clojure.core", "map");
        ConcatVar = RT.var("clojure.core", "concat");
        FillLackVar = RT.var("nornerio.gd.combination.type", "fill-lack");
        GreaterVar = RT.var("clojure.core", ">");
        UniversalMatchVar = RT.var("nornerio.gd.combination.type", "universal-match");
        ExtendReplaceOneVar = RT.var("nornerio.gd.combination.type", "extend-replace-one");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqualVar = RT.var("clojure.core", "not=");
    }
}

/// <summary>
/// Builds one match map: {:combi-type t, :cards-type :match, :cards-cond c}. Here c is {:type
/// :filter, :filter (vec filter-conds)}, plus :replace when the replace conditions are non-empty.
/// </summary>
public class GenMatch : AFunction
{
    public override object invoke(object combiType, object filterConds)
    {
        // The two-argument form passes nil replace conditions, so its result never has a :replace
        // key.
        return this.invoke(combiType, filterConds, (object) null);
    }

    public APersistentMap invokeTyped(object combiType, object filterConds, object replaceConds)
    {
        // vec realizes a lazy filter-conds seq into a vector; a nil input gives [].
        object filterPart = RT.mapUniqueKeys(TypeKey, FilterKey, FilterKey, ((IFn) VecVar.getRawRoot()).invoke(filterConds));
        // seq returns nil for nil or empty input, so an empty replace list adds no :replace key.
        object replacePart = ((IFn) SeqVar.getRawRoot()).invoke(replaceConds) != null
            ? RT.mapUniqueKeys(ReplaceKey, replaceConds)
            : null;
        // merge with a nil second map leaves the filter part as it is. Example: filter-conds (a b)
        // and replace-conds () give {:type :filter, :filter [a b]}.
        object cardsCond = ((IFn) MergeVar.getRawRoot()).invoke(filterPart, replacePart);
        return (APersistentMap) RT.mapUniqueKeys(CombiTypeKey, combiType, CardsTypeKey, MatchKey, CardsCondKey, cardsCond);
    }

    public override object invoke(object combiType, object filterConds, object replaceConds)
    {
        return invokeTyped(combiType, filterConds, replaceConds);
    }

    public override bool HasArity(int i)
    {
        // Accepts 2 or 3 arguments.
        if (i != 2 && i != 3)
        {
            return false;
        }

        return true;
    }

    internal static Keyword ReplaceKey;
    internal static Keyword TypeKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword FilterKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword MatchKey;
    internal static Keyword CardsCondKey;
    internal static Var VecVar;
    internal static Var SeqVar;
    internal static Var MergeVar;

    static GenMatch()
    {
        ReplaceKey = Keyword.intern((string) null, "replace");
        TypeKey = Keyword.intern((string) null, "type");
        CardsTypeKey = Keyword.intern((string) null, "cards-type");
        FilterKey = Keyword.intern((string) null, "filter");
        CombiTypeKey = Keyword.intern((string) null, "combi-type");
        MatchKey = Keyword.intern((string) null, "match");
        CardsCondKey = Keyword.intern((string) null, "cards-cond");
        VecVar = RT.var("clojure.core", "vec");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
    }
}

/// <summary>
/// One-argument closure that reads :filter-conds and :replace-conds from a condition map or
/// key/value seq. It calls gen-match with the captured combination type; FindConnects maps it over
/// every filled condition.
/// </summary>
public class GenMatchFromSection : AFunction
{
    public override object invoke(object section)
    {
        object isSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(section);
        object sectionMap = RT.booleanCast(isSeq)
            ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(section))
            : section;
        object filterConds = RT.get(sectionMap, FilterCondsKey);
        object replaceConds = RT.get(sectionMap, ReplaceCondsKey);
        return ((IFn) GenMatchVar.getRawRoot()).invoke(this.CombiType, filterConds, replaceConds);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Set by FindConnects before the closure is used.
    /// </summary>
    internal object CombiType;
    internal static Keyword FilterCondsKey;
    internal static Keyword ReplaceCondsKey;
    internal static Var SeqPredVar;
    internal static Var GenMatchVar;
    internal static Var SeqVar;

    static GenMatchFromSection()
    {
        FilterCondsKey = Keyword.intern((string) null, "filter-conds");
        ReplaceCondsKey = Keyword.intern((string) null, "replace-conds");
        SeqPredVar = RT.var("clojure.core", "seq?");
        GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
        SeqVar = RT.var("clojure.core", "seq");
    }
}

/// <summary>
/// Runs once for each window: connect-lacks computes the window's lack data against the count in
/// Lacks, and fill-match-conds expands that data with the captured universal cards.
/// </summary>
public class FillConnectedMatches : AFunction
{
    public override object invoke(object section)
    {
        object connectLacks = ((IFn) ConnectLacksVar.getRawRoot()).invoke(section, this.Lacks);
        return ((IFn) FillMatchCondsVar.getRawRoot()).invoke(connectLacks, this.universal);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// FindConnects stores each-point-cnt in Lacks and the hand's universal cards in universal.
    /// </summary>
    internal object Lacks;
    internal object universal;
    internal static Var ConnectLacksVar;
    internal static Var FillMatchCondsVar;

    static FillConnectedMatches()
    {
        ConnectLacksVar = RT.var("nornerio.gd.combination.type", "connect-lacks");
        FillMatchCondsVar = RT.var("nornerio.gd.combination.type", "fill-match-conds");
    }
}

/// <summary>
/// Four-argument function bound to find-connects. Its result is a lazy seq of match maps, one per
/// condition filled from any window.
/// </summary>
public class FindConnects : AFunction
{
    public override object invoke(object hand, object combiType, object connectLen, object eachPointCnt)
    {
        object isSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(hand);
        object handMap = RT.booleanCast(isSeq)
            ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(hand))
            : hand;
        object universal = RT.get(handMap, UniversalKey);
        object normalWithoutKing = RT.get(handMap, NormalWithoutKingKey);
        object pointNumCards = ((IFn) GenPointNumCardsVar.getRawRoot()).invoke(normalWithoutKing);
        // partition with step 1 makes overlapping windows and drops a short tail. For example, 5
        // entries with connect-len 3 give 3 windows, while fewer than 3 entries give none and so
        // an empty result.
        object sections = ((IFn) PartitionVar.getRawRoot()).invoke(connectLen, 1L, pointNumCards);

        GenMatchFromSection genMatch = new GenMatchFromSection();
        genMatch.CombiType = combiType;
        IObj genMatchWithMeta = ((IObj) genMatch).withMeta(RT.mapUniqueKeys(
            LineKey, 599, ColumnKey, 16,
            SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 599, StartColumnKey, 16, EndLineKey, 600, EndColumnKey, 67)));

        FillConnectedMatches fillMatches = new FillConnectedMatches();
        fillMatches.Lacks = eachPointCnt;
        fillMatches.universal = universal;
        IObj fillMatchesWithMeta = ((IObj) fillMatches).withMeta(RT.mapUniqueKeys(
            LineKey, 596, ColumnKey, 19,
            SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 596, StartColumnKey, 19, EndLineKey, 598, EndColumnKey, 54)));

        // mapcat joins the condition lists of all windows, and map turns each condition into a
        // match map. Both are lazy, so connect-lacks and fill-match-conds run, and any
        // no-matching-clause error is thrown, only when the result is consumed.
        object matchConds = ((IFn) MapcatVar.getRawRoot()).invoke(fillMatchesWithMeta, sections);
        return ((IFn) MapVar.getRawRoot()).invoke(genMatchWithMeta, matchConds);
    }

    public override bool HasArity(int i)
    {
        if (i != 4)
        {
            return false;
        }

        return true;
    }

    internal static Keyword NormalWithoutKingKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword UniversalKey;
    internal static Keyword FilterCondsKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword ReplaceCondsKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var MapcatVar;
    internal static Var ConnectLacksVar;
    internal static Var SeqPredVar;
    internal static Var MapVar;
    internal static Var GenPointNumCardsVar;
    internal static Var PartitionVar;
    internal static Var FillMatchCondsVar;
    internal static Var GenMatchVar;
    internal static Var SeqVar;

    static FindConnects()
    {
        NormalWithoutKingKey = Keyword.intern((string) null, "normal-without-king");
        StartLineKey = Keyword.intern((string) null, "start-line");
        SourceSpanKey = Keyword.intern((string) null, "source-span");
        UniversalKey = Keyword.intern((string) null, "universal");
        FilterCondsKey = Keyword.intern((string) null, "filter-conds");
        EndColumnKey = Keyword.intern((string) null, "end-column");
        ColumnKey = Keyword.intern((string) null, "column");
        ReplaceCondsKey = Keyword.intern((string) null, "replace-conds");
        LineKey = Keyword.intern((string) null, "line");
        EndLineKey = Keyword.intern((string) null, "end-line");
        StartColumnKey = Keyword.intern((string) null, "start-column");
        MapcatVar = RT.var("clojure.core", "mapcat");
        ConnectLacksVar = RT.var("nornerio.gd.combination.type", "connect-lacks");
        SeqPredVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        GenPointNumCardsVar = RT.var("nornerio.gd.combination.type", "gen-point-num-cards");
        PartitionVar = RT.var("clojure.core", "partition");
        FillMatchCondsVar = RT.var("nornerio.gd.combination.type", "fill-match-conds");
        GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
        SeqVar = RT.var("clojure.core", "seq");
    }
}

/// <summary>
/// Dispatch function of find-type-matches: it returns the combination type unchanged, so :pass
/// selects PassMatch.
/// </summary>
public class IdentityDispatch : AFunction
{
    public override bool HasArity(int i)
    {
        // Accepts exactly three arguments: type, hand and options.
        if (i != 3)
        {
            return false;
        }

        return true;
    }

    public override object invoke(object combiType, object hand, object options)
    {
        return combiType;
    }
}

/// <summary>
/// The :pass method of find-type-matches. Options are ignored, and the hand is destructured for
/// :cards.
/// </summary>
public class PassMatch : AFunction
{
    public override object invoke(object combiType, object hand, object options)
    {
        object isSeq = ((IFn) SeqPredVar.getRawRoot()).invoke(hand);
        object handMap = RT.booleanCast(isSeq)
            ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(hand))
            : hand;
        object cards = RT.get(handMap, CardsKey);
        // When any card is held, returns a vector holding one gen-match of :pass with empty filter
        // conditions; when :cards is empty or missing, returns nil.
        return ((IFn) SeqVar.getRawRoot()).invoke(cards) != null
            ? RT.vector(((IFn) GenMatchVar.getRawRoot()).invoke(PassKey, PersistentVector.EMPTY))
            : null;
    }

    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }

        return true;
    }

    internal static Keyword CardsKey;
    internal static Keyword PassKey;
    internal static Var SeqPredVar;
    internal static Var GenMatchVar;
    internal static Var SeqVar;

    static PassMatch()
    {
        CardsKey = Keyword.intern((string) null, "cards");
        PassKey = Keyword.intern((string) null, "pass");
        SeqPredVar = RT.var("clojure.core", "seq?");
        GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
        SeqVar = RT.var("clojure.core", "seq");
    }
}
