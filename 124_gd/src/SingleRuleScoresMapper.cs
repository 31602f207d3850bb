/*
 * Exposes a one-argument function that hands its input to invokeTyped. It resolves
 * mk-score-single-rule with the :type and :opts keys that SingleRuleScoreFactory builds. It also
 * resolves the record-building keywords and the vars repeat, vec, count, conj, assoc, update-in
 * and reduce that ZeroedRecordsBuilder uses, plus map and nth. All of these are looked up once, on
 * first use of the class.
 */
using System;
using clojure.lang;

public partial class SingleRuleScoresMapper : AFunction, Magic.Function<IObj, Object>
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
    internal static Keyword OptsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var RepeatVar;
    internal static Var CountVar;
    internal static Var VecVar;
    internal static Var NthVar;
    internal static Var MapVar;
    internal static Var ReduceVar;
    internal static Var MkScoreSingleRuleVar;
    internal static Var ConjVar;
    internal static Var AssocVar;
    internal static Var UpdateInVar;

    /// <summary>
    /// Runs once, before the class is first used. RT.var interns each var, so mk-score-single-rule
    /// need not be defined yet when this runs.
    /// </summary>
    static SingleRuleScoresMapper() {
        StartLineKeyword = RT.keyword(null, "start-line");
        SourceSpanKeyword = RT.keyword(null, "source-span");
        EndColumnKeyword = RT.keyword(null, "end-column");
        TypeKeyword = RT.keyword(null, "type");
        ColumnKeyword = RT.keyword(null, "column");
        RecordsKeyword = RT.keyword(null, "records");
        LastRoundDetailKeyword = RT.keyword(null, "last-round-detail");
        TotalKeyword = RT.keyword(null, "total");
        LineKeyword = RT.keyword(null, "line");
        OptsKeyword = RT.keyword(null, "opts");
        EndLineKeyword = RT.keyword(null, "end-line");
        StartColumnKeyword = RT.keyword(null, "start-column");
        PlayersKeyword = RT.keyword(null, "players");
        RoundsKeyword = RT.keyword(null, "rounds");
        RepeatVar = RT.var("clojure.core", "repeat");
        CountVar = RT.var("clojure.core", "count");
        VecVar = RT.var("clojure.core", "vec");
        NthVar = RT.var("clojure.core", "nth");
        MapVar = RT.var("clojure.core", "map");
        ReduceVar = RT.var("clojure.core", "reduce");
        MkScoreSingleRuleVar = RT.var("nornerio.gd.score", "mk-score-single-rule");
        ConjVar = RT.var("clojure.core", "conj");
        AssocVar = RT.var("clojure.core", "assoc");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public SingleRuleScoresMapper()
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
