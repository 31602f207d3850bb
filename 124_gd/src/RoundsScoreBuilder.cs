/*
 * Exposes a one-argument function that hands its input to invokeTyped. The :rounds and :final
 * keywords and the mk-score-round, mk-score-final, seq? and seq vars are resolved once, on first
 * use of the class.
 */
using System;
using clojure.lang;

public partial class RoundsScoreBuilder : AFunction, Magic.Function<IObj, Object>
{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword FinalKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var MkScoreRoundVar;
    internal static Var MkScoreFinalVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;

    /// <summary>
    /// Runs once, before the class is first used. RT.var interns the nornerio.gd.score vars, so
    /// they exist as vars even before that namespace defines their roots.
    /// </summary>
    static RoundsScoreBuilder() {
        StartLineKeyword = RT.keyword(null, "start-line");
        SourceSpanKeyword = RT.keyword(null, "source-span");
        EndColumnKeyword = RT.keyword(null, "end-column");
        FinalKeyword = RT.keyword(null, "final");
        ColumnKeyword = RT.keyword(null, "column");
        LineKeyword = RT.keyword(null, "line");
        EndLineKeyword = RT.keyword(null, "end-line");
        StartColumnKeyword = RT.keyword(null, "start-column");
        RoundsKeyword = RT.keyword(null, "rounds");
        MkScoreRoundVar = RT.var("nornerio.gd.score", "mk-score-round");
        MkScoreFinalVar = RT.var("nornerio.gd.score", "mk-score-final");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public RoundsScoreBuilder()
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
