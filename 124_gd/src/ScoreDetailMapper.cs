/*
 * Exposes a one-argument function that hands its input to invokeTyped. It resolves the keywords
 * and vars that DetailedRoundReducer and RoundScoreAccumulator use to score a round, among them
 * :rounds, :records, :total, :last-round-detail and :detail, and count, range, dec, reduce, +,
 * update-in, assoc-in and single-rule-points. It also resolves seq and seq?. All of these are
 * looked up once, on first use of the class.
 */
using System;
using clojure.lang;

public partial class ScoreDetailMapper : AFunction, Magic.Function<IObj, Object>
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword TypeKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Keyword DetailKeyword;
    internal static Var CountVar;
    internal static Var RangeVar;
    internal static Var SingleRulePointsVar;
    internal static Var DecVar;
    internal static Var SeqPredicateVar;
    internal static Var ReduceVar;
    internal static Var PlusVar;
    internal static Var AssocInVar;
    internal static Var SeqVar;
    internal static Var UpdateInVar;

    /// <summary>
    /// Runs once, before the class is first used. RT.var interns each var, so single-rule-points
    /// need not be defined yet when this runs.
    /// </summary>
    static ScoreDetailMapper() {
        StartLineKeyword = RT.keyword(null, "start-line");
        SourceSpanKeyword = RT.keyword(null, "source-span");
        EndColumnKeyword = RT.keyword(null, "end-column");
        TypeKeyword = RT.keyword(null, "type");
        ColumnKeyword = RT.keyword(null, "column");
        RecordsKeyword = RT.keyword(null, "records");
        LastRoundDetailKeyword = RT.keyword(null, "last-round-detail");
        TotalKeyword = RT.keyword(null, "total");
        LineKeyword = RT.keyword(null, "line");
        EndLineKeyword = RT.keyword(null, "end-line");
        StartColumnKeyword = RT.keyword(null, "start-column");
        PlayersKeyword = RT.keyword(null, "players");
        RoundsKeyword = RT.keyword(null, "rounds");
        DetailKeyword = RT.keyword(null, "detail");
        CountVar = RT.var("clojure.core", "count");
        RangeVar = RT.var("clojure.core", "range");
        SingleRulePointsVar = RT.var("nornerio.gd.score", "single-rule-points");
        DecVar = RT.var("clojure.core", "dec");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ReduceVar = RT.var("clojure.core", "reduce");
        PlusVar = RT.var("clojure.core", "+");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        SeqVar = RT.var("clojure.core", "seq");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public ScoreDetailMapper()
    {
    }

    /// <summary>
    /// Every call passes its single argument to invokeTyped unchanged.
    /// </summary>
    public override object invoke(object input) {
        return invokeTyped(input);
    }

    /// <summary>
    /// Only arity 1 is admitted, to match invoke.
    /// </summary>
    public override bool HasArity(int arity){
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}
