/*
 * A one-argument function object whose invoke hands its argument to invokeTyped. Its shared static
 * state is set once when the class initializes. That state holds :rounds, :final, keys named for
 * source positions, and the score vars mk-score-final, mk-score-round and score-independence, plus
 * clojure.core's seq? and seq.
 */
using System;
using Magic;
using clojure.lang;
using c=clojure.lang;



public partial class ScoreRoundsBuilder : c.AFunction, Function<IObj, System.Object>
{
    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EndColumnKey;

    internal static Keyword FinalKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Keyword RoundsKey;

    /// <summary>
    /// RT.var interns the var, creating its namespace and var when absent, so class initialization
    /// does not fail on a name that is not yet defined.
    /// </summary>
    internal static Var MkScoreFinalVar;

    internal static Var MkScoreRoundVar;

    internal static Var ScoreIndependenceVar;

    internal static Var SeqPredicateVar;

    internal static Var SeqVar;

    static ScoreRoundsBuilder()
    {
        ScoreRoundsBuilder.StartLineKey = Keyword.intern((string)null, "start-line");
        ScoreRoundsBuilder.SourceSpanKey = Keyword.intern((string)null, "source-span");
        ScoreRoundsBuilder.EndColumnKey = Keyword.intern((string)null, "end-column");
        ScoreRoundsBuilder.FinalKey = Keyword.intern((string)null, "final");
        ScoreRoundsBuilder.ColumnKey = Keyword.intern((string)null, "column");
        ScoreRoundsBuilder.LineKey = Keyword.intern((string)null, "line");
        ScoreRoundsBuilder.EndLineKey = Keyword.intern((string)null, "end-line");
        ScoreRoundsBuilder.StartColumnKey = Keyword.intern((string)null, "start-column");
        ScoreRoundsBuilder.RoundsKey = Keyword.intern((string)null, "rounds");
        ScoreRoundsBuilder.MkScoreFinalVar = RT.@var("norsavel.meta-game.score.core", "mk-score-final");
        ScoreRoundsBuilder.MkScoreRoundVar = RT.@var("norsavel.meta-game.score.core", "mk-score-round");
        ScoreRoundsBuilder.ScoreIndependenceVar = RT.@var("norsavel.meta-game.score.core", "score-independence");
        ScoreRoundsBuilder.SeqPredicateVar = RT.@var("clojure.core", "seq?");
        ScoreRoundsBuilder.SeqVar = RT.@var("clojure.core", "seq");
    }

    public ScoreRoundsBuilder()
    {
    }

    public override System.Object invoke(System.Object arg)
    {
        return invokeTyped(arg);
    }

    public override bool HasArity(System.Int32 arity)
    {
        // Only single-argument calls are accepted, and every other arity reports false.
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
