/*
 * Scores a player's independence and optionally feeds that result through a round step.
 * score-independence(scores, player) always runs first. A truthy condition then passes its result
 * through IndependenceFn with player and round, and then through ScoreRoundFn with round.
 */
using System;
using clojure.lang;
using c=clojure.lang;



public class IndependenceScorer : c.AFunction
{
    internal static Var ScoreIndependenceVar;

    /// <summary>
    /// Both function fields start null and are cast to IFn only on the truthy branch.
    /// </summary>
    internal Object ScoreRoundFn;

    internal Object IndependenceFn;

    static IndependenceScorer()
    {
        IndependenceScorer.ScoreIndependenceVar = RT.@var("norsavel.meta-game.score.core", "score-independence");
    }

    public IndependenceScorer()
    {
    }

    public override System.Object invoke(System.Object scores, System.Object player, System.Object round, System.Object condition)
    {
        System.Object test = condition;
        // Clojure truthiness: a Boolean counts by its value, and any other non-null object is
        // true. So false or null returns the bare score-independence result.
        return (condition is System.Boolean ? (System.Boolean)test : test != null) ? ((IFn)ScoreRoundFn).invoke(((IFn)IndependenceFn).invoke(((IFn)IndependenceScorer.ScoreIndependenceVar.getRawRoot()).invoke(scores, player), player, round), round) : ((IFn)IndependenceScorer.ScoreIndependenceVar.getRawRoot()).invoke(scores, player);
    }

    public override bool HasArity(System.Int32 arity)
    {
        if (arity != 4)
        {
            return false;
        }
        return true;
    }
}
