/*
 * Scores one round for a single rule and writes the result into the game score.
 * SingleRuleScoreFactory wraps a rule in an ApplyRuleFunction. Called with the score and the game,
 * that function asks single-rule-points for {:points :players} and stores the points in the newest
 * record and the round total. It then rebuilds :last-round-detail through RoundDetailFunction,
 * which uses RoundTotalFunction and AttachPlayerFunction to pair each detail with its total and
 * player summary. CampScoreFunction is the :camp method, deriving points from the rule's :score
 * and :multiplier options and the game's players and :raise-muls.
 */
using clojure.lang;

/// <summary>
/// Takes a rule and the game arguments and returns {:points :players}, the shape ApplyRuleFunction
/// reads back.
/// </summary>
public class CampScoreFunction : AFunction
{
    internal static Keyword BossFlagKey;
    internal static Keyword MultiplierKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword CampKey;
    internal static Keyword EndColumnKey;
    internal static Keyword TypeKey;
    internal static Keyword PointsKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword ScoreKey;
    internal static Keyword OptsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayersKey;
    internal static Keyword PointKey;
    internal static Keyword RaiseMulsKey;
    internal static Var NthVar;
    internal static Var TotalMultiplierVar;
    internal static Var IntoVar;
    internal static Var SelectKeysVar;
    internal static Var RoundMultiplierVar;
    internal static Var MergeVar;
    internal static Var MapvVar;
    internal static Var ApplyRaiseMulsVar;
    internal static Var SecondVar;
    internal static Var UpdateVar;
    internal static Var ReduceVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var VectorVar;
    internal static Var CountVar;
    internal static Var AddVar;
    internal static Var SeqPredicateVar;
    internal static Var CampPointsVar;

    static CampScoreFunction()
    {
        BossFlagKey = Keyword.intern((string)null, "boss?");
        MultiplierKey = Keyword.intern((string)null, "multiplier");
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        CampKey = Keyword.intern((string)null, "camp");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        TypeKey = Keyword.intern((string)null, "type");
        PointsKey = Keyword.intern((string)null, "points");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        ScoreKey = Keyword.intern((string)null, "score");
        OptsKey = Keyword.intern((string)null, "opts");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayersKey = Keyword.intern((string)null, "players");
        PointKey = Keyword.intern((string)null, "point");
        RaiseMulsKey = Keyword.intern((string)null, "raise-muls");
        NthVar = RT.var("clojure.core", "nth");
        TotalMultiplierVar = RT.var("nornerio.eqw.score", "total-multiplier");
        IntoVar = RT.var("clojure.core", "into");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        RoundMultiplierVar = RT.var("nornerio.eqw.score", "round-multiplier");
        MergeVar = RT.var("clojure.core", "merge");
        MapvVar = RT.var("clojure.core", "mapv");
        ApplyRaiseMulsVar = RT.var("nornerio.eqw.score", "apply-raise-muls");
        SecondVar = RT.var("clojure.core", "second");
        UpdateVar = RT.var("clojure.core", "update");
        ReduceVar = RT.var("clojure.core", "reduce");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        VectorVar = RT.var("clojure.core", "vector");
        CountVar = RT.var("clojure.core", "count");
        AddVar = RT.var("clojure.core", "+");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        CampPointsVar = RT.var("nornerio.eqw.score", "camp-points");
    }

    public CampScoreFunction()
    {
    }

    /// <summary>
    /// Accepts either a map or a flat key/value seq: (:players p :raise-muls r) becomes {:players p
    /// :raise-muls r}. Only seq? values are converted, so maps, vectors and nil come back unchanged
    /// and are read with RT.get.
    /// </summary>
    private static object AsMap(object value)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(value);
        return (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(value))
            : value;
    }

    /// <summary>
    /// Builds the position map attached as metadata to the helper functions below; it plays no part
    /// in the scoring itself.
    /// </summary>
    private static IPersistentMap SourceMeta(int line, int column, int endLine, int endColumn)
    {
        return RT.mapUniqueKeys(LineKey, line, ColumnKey, column, SourceSpanKey,
            RT.mapUniqueKeys(StartLineKey, line, StartColumnKey, column, EndLineKey, endLine, EndColumnKey, endColumn));
    }

    public APersistentMap invokeTyped(object rule, object args)
    {
        // A rule without :opts leaves opts nil, so score and multiplier are nil too and the maps
        // built from them are empty.
        object ruleMap = AsMap(rule);
        object opts = RT.get(ruleMap, OptsKey);
        object argsMap = AsMap(args);
        // The whole argument map, shared with the entry mapper and the multiplier pairing below.
        object options = argsMap;
        object players = RT.get(argsMap, PlayersKey);
        object raiseMuls = RT.get(argsMap, RaiseMulsKey);
        object optsMap = AsMap(opts);
        object score = RT.get(optsMap, ScoreKey);
        object multiplier = RT.get(optsMap, MultiplierKey);
        // Given to TotalMultiplierCaller for every summary; with nil players it is 0.
        int playerCount = RT.count(players);

        // Each :score element goes through CampInitialPoint and is conj'ed into an empty map, so
        // results must be map entries, two-element vectors or maps; for a repeated key the later
        // value wins.
        object initialPoints = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(new CampInitialPoint(), score));

        IFn reduce = (IFn)ReduceVar.getRawRoot();
        // Starts from initialPoints and folds in each mapped score entry; map is lazy, so
        // entryMapper runs only as reduce pulls elements.
        IObj accumulator = ((IObj)new CampPointAccumulator()).withMeta(SourceMeta(322, 35, 322, 91));
        IFn map = (IFn)MapVar.getRawRoot();
        CampEntryMapper entryMapper = new CampEntryMapper();
        entryMapper.Players = options;
        object campPoints = reduce.invoke(accumulator, initialPoints, map.invoke(((IObj)entryMapper).withMeta(SourceMeta(320, 32, 321, 96)), score));

        IFn into = (IFn)IntoVar.getRawRoot();
        IFn mapRounded = (IFn)MapVar.getRawRoot();
        RoundedMultiplierPair roundedPair = new RoundedMultiplierPair();
        roundedPair.Subject = campPoints;
        roundedPair.Options = options;
        // Builds one map from the :multiplier option, each element paired with the camp points and
        // the argument map; as above, a repeated key keeps its last value.
        object rounded = into.invoke(PersistentArrayMap.EMPTY, mapRounded.invoke(((IObj)roundedPair).withMeta(SourceMeta(325, 35, 326, 92)), multiplier));

        IFn mapvSummaries = (IFn)MapvVar.getRawRoot();
        PlayerSummaryMerger summaryMerger = new PlayerSummaryMerger();
        summaryMerger.BaseSummary = rounded;
        // mapv is eager and keeps player order, giving one summary per player. RoundDetailFunction
        // relies on this positional order when it attaches summaries to details.
        object summaries = mapvSummaries.invoke(((IObj)summaryMerger).withMeta(SourceMeta(328, 24, 328, 89)), players);

        IFn mapvTotals = (IFn)MapvVar.getRawRoot();
        TotalMultiplierCaller totalCaller = new TotalMultiplierCaller();
        totalCaller.Multiplier = playerCount;
        // Each summary goes through TotalMultiplierCaller holding the player count; totals stays
        // aligned with summaries by index.
        object totals = mapvTotals.invoke(((IObj)totalCaller).withMeta(SourceMeta(329, 23, 329, 73)), summaries);

        // apply-raise-muls gets totals and summaries in the same order plus the game's
        // :raise-muls; its result becomes :points.
        object raised = ((IFn)ApplyRaiseMulsVar.getRawRoot()).invoke(totals, summaries, raiseMuls);
        // ApplyRuleFunction writes :points into the score and gives :players to
        // RoundDetailFunction.
        return (APersistentMap)RT.mapUniqueKeys(PointsKey, raised, PlayersKey, summaries);
    }

    public override object invoke(object rule, object args)
    {
        return invokeTyped(rule, args);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// mapv calls this with a player summary first and a detail map second; it returns the detail with
/// :detail set to that summary.
/// </summary>
public class AttachPlayerFunction : AFunction
{
    internal static Keyword DetailKey;
    internal static Var AssocVar;

    static AttachPlayerFunction()
    {
        DetailKey = Keyword.intern((string)null, "detail");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public AttachPlayerFunction()
    {
    }

    public override object invoke(object player, object detail)
    {
        return ((IFn)AssocVar.getRawRoot()).invoke(detail, DetailKey, player);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

public class RoundTotalFunction : AFunction
{
    internal static Keyword TotalKey;
    internal static Var NthVar;
    internal static Var AssocVar;
    /// <summary>
    /// Per-player points indexed by position; must be set before invoke.
    /// </summary>
    internal object points;

    static RoundTotalFunction()
    {
        TotalKey = Keyword.intern((string)null, "total");
        NthVar = RT.var("clojure.core", "nth");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public RoundTotalFunction()
    {
    }

    public override object invoke(object pos, object record)
    {
        // nth without a default throws when pos is past the end of points. For example, points [5
        // 0 3] turn the record {:total 0} at pos 2 into {:total 3}.
        return ((IFn)AssocVar.getRawRoot()).invoke(record, TotalKey, ((IFn)NthVar.getRawRoot()).invoke(points, pos));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Update function for :last-round-detail: receives the current detail vector and returns a new
/// one.
/// </summary>
public class RoundDetailFunction : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword TotalKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword DetailKey;
    internal static Var NthVar;
    internal static Var MapvVar;
    internal static Var AssocVar;
    internal static Var MapIndexedVar;
    /// <summary>
    /// Taken from the rule result's :players and :points; both must be set before invoke.
    /// </summary>
    internal object players;
    internal object points;

    static RoundDetailFunction()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        TotalKey = Keyword.intern((string)null, "total");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        DetailKey = Keyword.intern((string)null, "detail");
        NthVar = RT.var("clojure.core", "nth");
        MapvVar = RT.var("clojure.core", "mapv");
        AssocVar = RT.var("clojure.core", "assoc");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
    }

    public RoundDetailFunction()
    {
    }

    public override object invoke(object details)
    {
        IFn mapv = (IFn)MapvVar.getRawRoot();
        IObj attachPlayer = ((IObj)new AttachPlayerFunction()).withMeta(RT.mapUniqueKeys(LineKey, 392, ColumnKey, 33, SourceSpanKey,
            RT.mapUniqueKeys(StartLineKey, 392, StartColumnKey, 33, EndLineKey, 392, EndColumnKey, 82)));
        IFn mapIndexed = (IFn)MapIndexedVar.getRawRoot();
        RoundTotalFunction roundTotal = new RoundTotalFunction();
        roundTotal.points = points;
        IObj roundTotalWithMeta = ((IObj)roundTotal).withMeta(RT.mapUniqueKeys(LineKey, 390, ColumnKey, 40, SourceSpanKey,
            RT.mapUniqueKeys(StartLineKey, 390, StartColumnKey, 40, EndLineKey, 391, EndColumnKey, 84)));
        // mapv over two collections stops at the shorter one. For example, two players, details
        // [{:total 0} {:total 0}] and points [4 1] yield [{:total 4 :detail p0} {:total 1 :detail
        // p1}].
        return mapv.invoke(attachPlayer, players, mapIndexed.invoke(roundTotalWithMeta, details));
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

/// <summary>
/// Score function for one rule, called by BuildRecordsFunction's reduce as (f score game) after the
/// round's zero row is appended.
/// </summary>
public class ApplyRuleFunction : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PointsKey;
    internal static Keyword ColumnKey;
    internal static Keyword RecordsKey;
    internal static Keyword LastRoundDetailKey;
    internal static Keyword TotalKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayersKey;
    internal static Keyword RoundsKey;
    internal static Keyword DetailKey;
    internal static Var NthVar;
    internal static Var MapvVar;
    internal static Var SingleRulePointsVar;
    internal static Var UpdateVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var SeqPredicateVar;
    internal static Var DecVar;
    internal static Var AssocInVar;
    internal static Var MapIndexedVar;
    /// <summary>
    /// Rule map {:type :opts}, set by SingleRuleScoreFactory before use.
    /// </summary>
    internal object rule;

    static ApplyRuleFunction()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        PointsKey = Keyword.intern((string)null, "points");
        ColumnKey = Keyword.intern((string)null, "column");
        RecordsKey = Keyword.intern((string)null, "records");
        LastRoundDetailKey = Keyword.intern((string)null, "last-round-detail");
        TotalKey = Keyword.intern((string)null, "total");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayersKey = Keyword.intern((string)null, "players");
        RoundsKey = Keyword.intern((string)null, "rounds");
        DetailKey = Keyword.intern((string)null, "detail");
        NthVar = RT.var("clojure.core", "nth");
        MapvVar = RT.var("clojure.core", "mapv");
        SingleRulePointsVar = RT.var("nornerio.eqw.score", "single-rule-points");
        UpdateVar = RT.var("clojure.core", "update");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        DecVar = RT.var("clojure.core", "dec");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
    }

    public ApplyRuleFunction()
    {
    }

    public override object invoke(object score, object game)
    {
        // Index of the newest record, e.g. three records give 2. For an empty records vector it is
        // -1, which assoc-in on a vector rejects, so a row must be appended before this runs.
        int lastIndex = RT.count(RecordsKey.invoke(RoundsKey.invoke(score))) - 1;
        // The result is read as {:points :players}; a flat key/value seq is first made into a map,
        // as AsMap does in CampScoreFunction.
        object result = ((IFn)SingleRulePointsVar.getRawRoot()).invoke(rule, game);
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(result);
        object resultMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(result))
            : result;
        object points = RT.get(resultMap, PointsKey);
        object players = RT.get(resultMap, PlayersKey);
        IFn update = (IFn)UpdateVar.getRawRoot();
        // Overwrites the appended zero row with this rule's points.
        object withRecord = ((IFn)AssocInVar.getRawRoot()).invoke(score, RT.vector(RoundsKey, RecordsKey, lastIndex), points);
        object withTotal = ((IFn)AssocInVar.getRawRoot()).invoke(withRecord, RT.vector(RoundsKey, TotalKey), points);
        RoundDetailFunction roundDetail = new RoundDetailFunction();
        roundDetail.players = players;
        roundDetail.points = points;
        IObj roundDetailWithMeta = ((IObj)roundDetail).withMeta(RT.mapUniqueKeys(LineKey, 388, ColumnKey, 20, SourceSpanKey,
            RT.mapUniqueKeys(StartLineKey, 388, StartColumnKey, 20, EndLineKey, 392, EndColumnKey, 93)));
        // update passes the current detail vector, the per-player {:total 0} maps set by
        // BuildRecordsFunction, to RoundDetailFunction; if the vector is nil, the result is empty.
        return update.invoke(withTotal, LastRoundDetailKey, roundDetailWithMeta);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Root of mk-score-single-rule: turns a rule map into an ApplyRuleFunction.
/// </summary>
public class SingleRuleScoreFactory : AFunction, Magic.Function<IObj, object>
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PointsKey;
    internal static Keyword ColumnKey;
    internal static Keyword RecordsKey;
    internal static Keyword LastRoundDetailKey;
    internal static Keyword TotalKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayersKey;
    internal static Keyword RoundsKey;
    internal static Keyword DetailKey;
    internal static Var NthVar;
    internal static Var MapvVar;
    internal static Var SingleRulePointsVar;
    internal static Var UpdateVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var SeqPredicateVar;
    internal static Var DecVar;
    internal static Var AssocInVar;
    internal static Var MapIndexedVar;

    static SingleRuleScoreFactory()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        PointsKey = Keyword.intern((string)null, "points");
        ColumnKey = Keyword.intern((string)null, "column");
        RecordsKey = Keyword.intern((string)null, "records");
        LastRoundDetailKey = Keyword.intern((string)null, "last-round-detail");
        TotalKey = Keyword.intern((string)null, "total");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayersKey = Keyword.intern((string)null, "players");
        RoundsKey = Keyword.intern((string)null, "rounds");
        DetailKey = Keyword.intern((string)null, "detail");
        NthVar = RT.var("clojure.core", "nth");
        MapvVar = RT.var("clojure.core", "mapv");
        SingleRulePointsVar = RT.var("nornerio.eqw.score", "single-rule-points");
        UpdateVar = RT.var("clojure.core", "update");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        DecVar = RT.var("clojure.core", "dec");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
    }

    public SingleRuleScoreFactory()
    {
    }

    /// <summary>
    /// Each call allocates a new ApplyRuleFunction holding the rule, so functions for different
    /// rules share no state; the metadata only records source position.
    /// </summary>
    public IObj invokeTyped(object rule)
    {
        ApplyRuleFunction applyRule = new ApplyRuleFunction();
        applyRule.rule = rule;
        return ((IObj)applyRule).withMeta(RT.mapUniqueKeys(LineKey, 381, ColumnKey, 4, SourceSpanKey,
            RT.mapUniqueKeys(StartLineKey, 381, StartColumnKey, 4, EndLineKey, 392, EndColumnKey, 97)));
    }

    public override object invoke(object rule)
    {
        return invokeTyped(rule);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
