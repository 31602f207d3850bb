/*
 * Prepares a game score for a new round and runs every rule's score function over it.
 * SingleRuleScoreMaker turns a [type opts] pair into a {:type :opts} rule and passes it to the
 * mk-score-single-rule var, which yields a two-argument score function. BuildRecordsFunction does
 * the round setup. It appends a zero row under [:rounds :records], resets :last-round-detail and
 * defaults [:rounds :total]. It then folds the score through the functions held in InitialValue.
 * ApplyToScoreFunction is the fold step, and DefaultIfFalsy supplies the default total.
 */
using clojure.lang;

public class SingleRuleScoreMaker : AFunction
{
    internal static Keyword TypeKey;
    internal static Keyword OptsKey;
    internal static Var NthVar;
    /// <summary>
    /// The var is resolved once, but each invoke reads its current root, so a later bindRoot takes
    /// effect at once; thread-local bindings are ignored.
    /// </summary>
    internal static Var MkScoreSingleRuleVar;

    static SingleRuleScoreMaker()
    {
        TypeKey = Keyword.intern((string)null, "type");
        OptsKey = Keyword.intern((string)null, "opts");
        NthVar = RT.var("clojure.core", "nth");
        MkScoreSingleRuleVar = RT.var("nornerio.eqw.score", "mk-score-single-rule");
    }

    public SingleRuleScoreMaker()
    {
    }

    /// <summary>
    /// Expects an indexable pair such as a map entry: [:camp {...}] becomes {:type :camp :opts
    /// {...}}. The three-argument nth yields nil instead of throwing when an element is missing.
    /// </summary>
    public override object invoke(object entry)
    {
        object type = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object opts = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        return ((IFn)MkScoreSingleRuleVar.getRawRoot()).invoke(RT.mapUniqueKeys(TypeKey, type, OptsKey, opts));
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

public class DefaultIfFalsy : AFunction
{
    /// <summary>
    /// Returned in place of nil or false; if it is never set, those inputs come back as null.
    /// </summary>
    internal object Fallback;

    public DefaultIfFalsy()
    {
    }

    public override object invoke(object value)
    {
        // Clojure truthiness: only nil and boolean false are replaced, so 0 or an empty vector
        // pass through unchanged.
        return (value is bool ? (bool)value : value != null) ? value : Fallback;
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}

public class ApplyToScoreFunction : AFunction
{
    internal object ExtraArgument;

    public ApplyToScoreFunction()
    {
    }

    /// <summary>
    /// Matches reduce's (accumulator, element) order, so each step returns (scoreFunction score
    /// game) as the new score.
    /// </summary>
    public override object invoke(object score, object scoreFunction)
    {
        return ((IFn)scoreFunction).invoke(score, ExtraArgument);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

public class BuildRecordsFunction : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword RecordsKey;
    internal static Keyword LastRoundDetailKey;
    internal static Keyword TotalKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayersKey;
    internal static Keyword RoundsKey;
    internal static Var ReduceVar;
    internal static Var AssocVar;
    internal static Var CountVar;
    internal static Var ConjVar;
    internal static Var VecVar;
    internal static Var RepeatVar;
    internal static Var UpdateInVar;
    /// <summary>
    /// Despite the name, invoke hands this to reduce as the collection, so it must hold
    /// two-argument score functions applied in order; if it is empty, the prepared score is
    /// returned as is.
    /// </summary>
    internal object InitialValue;

    static BuildRecordsFunction()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        RecordsKey = Keyword.intern((string)null, "records");
        LastRoundDetailKey = Keyword.intern((string)null, "last-round-detail");
        TotalKey = Keyword.intern((string)null, "total");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayersKey = Keyword.intern((string)null, "players");
        RoundsKey = Keyword.intern((string)null, "rounds");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssocVar = RT.var("clojure.core", "assoc");
        CountVar = RT.var("clojure.core", "count");
        ConjVar = RT.var("clojure.core", "conj");
        VecVar = RT.var("clojure.core", "vec");
        RepeatVar = RT.var("clojure.core", "repeat");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public BuildRecordsFunction()
    {
    }

    public override object invoke(object score, object game)
    {
        // Sets the width of every new row; with no :players it is 0 and the vectors below are
        // empty.
        int playerCount = RT.count(PlayersKey.invoke(game));
        // One 0 per player, e.g. three players give [0 0 0].
        object zeros = ((IFn)VecVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke(playerCount, 0L));
        IFn updateIn = (IFn)UpdateInVar.getRawRoot();
        object emptyDetails = ((IFn)VecVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke(playerCount, RT.mapUniqueKeys(TotalKey, 0L)));
        object withDetails = ((IFn)AssocVar.getRawRoot()).invoke(score, LastRoundDetailKey, emptyDetails);
        // vec first makes records a vector (nil becomes []), so the conj below appends at the end
        // rather than prepending as on a list, and the last index stays addressable.
        object withRecordVector = ((IFn)UpdateInVar.getRawRoot()).invoke(withDetails, RT.vector(RoundsKey, RecordsKey), VecVar.getRawRoot());
        // This zero row is the one ApplyRuleFunction overwrites at count minus one.
        object withNewRecord = ((IFn)UpdateInVar.getRawRoot()).invoke(withRecordVector, RT.vector(RoundsKey, RecordsKey), ConjVar.getRawRoot(), zeros);
        DefaultIfFalsy defaultTotal = new DefaultIfFalsy();
        defaultTotal.Fallback = zeros;
        // An existing total is kept; only a missing or false total becomes the zero row.
        object prepared = updateIn.invoke(withNewRecord, RT.vector(RoundsKey, TotalKey), defaultTotal);
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        ApplyToScoreFunction applyToScore = new ApplyToScoreFunction();
        applyToScore.ExtraArgument = game;
        IObj applyToScoreWithMeta = ((IObj)applyToScore).withMeta(RT.mapUniqueKeys(LineKey, 435, ColumnKey, 11, SourceSpanKey,
            RT.mapUniqueKeys(StartLineKey, 435, StartColumnKey, 11, EndLineKey, 435, EndColumnKey, 73)));
        // The prepared score is reduce's starting value; each element of InitialValue is folded in
        // and the final score is returned.
        return reduce.invoke(applyToScoreWithMeta, prepared, InitialValue);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
