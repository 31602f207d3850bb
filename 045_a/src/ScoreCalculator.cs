/*
 * Computes a score for a game state only after score-ready? reports it ready, and returns nil
 * before that. When the state is ready, the state's :score-strategy value goes to mk-score to
 * obtain a scoring function, and that function is applied to the summary of the state.
 */
using System;
using Object = System.Object;

public class ScoreCalculator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ScoreStrategyKey;
    internal static clojure.lang.Var MkScoreVar;
    internal static clojure.lang.Var ScoreReadyVar;
    internal static clojure.lang.Var SummaryVar;
    static ScoreCalculator() {
        ScoreStrategyKey = clojure.lang.Keyword.intern((string)null, "score-strategy");
        MkScoreVar = clojure.lang.RT.var("nornerio.eqw.score", "mk-score");
        ScoreReadyVar = clojure.lang.RT.var("nornerio.eqw", "score-ready?");
        SummaryVar = clojure.lang.RT.var("nornerio.eqw", "summary");
    }
    public ScoreCalculator() {
    }
    public override object invoke(object state) {
        object ready = ((clojure.lang.IFn)ScoreReadyVar.getRawRoot()).invoke(state);
        object score;
        if (!(ready is bool ? (bool)ready : ready != null)) {
            score = null;
        } else {
            // Keyword invocation looks up :score-strategy directly on state; unlike the other
            // entry points, this one does not turn a seq argument into a map.
            object strategy = ((clojure.lang.IFn)(object)ScoreStrategyKey).invoke(state);
            object scoreFn = ((clojure.lang.IFn)MkScoreVar.getRawRoot()).invoke(strategy);
            score = ((clojure.lang.IFn)scoreFn).invoke((object)((clojure.lang.IFn)SummaryVar.getRawRoot()).invoke(state));
        }
        return score;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
