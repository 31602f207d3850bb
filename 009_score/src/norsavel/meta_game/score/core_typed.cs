using System;
using clojure.lang;

// The typed bodies of the score makers whose untyped invoke forwards to invokeTyped.
public partial class ScoreRoundRuleBuilder{
    /// <summary>
    /// mk-score-round-rule: the score function of one round rule ({:type :opts}).
    /// </summary>
    public IObj invokeTyped(Object rule) {
        Object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(rule);
        Object ruleMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(rule)) : rule;
        RoundsDetailAccumulator accumulator = new RoundsDetailAccumulator();
        accumulator.rule = rule;
        accumulator.type = RT.get(ruleMap,TypeKeyword);
        return accumulator;
    }
}
public partial class ScoreRoundBuilder{
    /// <summary>
    /// mk-score-round: the round score function of a list of [type opts] round rules.
    /// </summary>
    public IObj invokeTyped(Object roundsRules) {
        ScoreRoundInitializer initializer = new ScoreRoundInitializer();
        initializer.Seed = ((IFn)(MapVar.getRawRoot())).invoke(new RoundRuleFactory(),roundsRules);
        return initializer;
    }
}
public partial class ScoreFinalBuilder{
    /// <summary>
    /// mk-score-final: the final score function of one [type opts] final rule.
    /// </summary>
    public IObj invokeTyped(Object finalRule) {
        FinalRulePoints points = new FinalRulePoints();
        points.type = ((IFn)NthVar.getRawRoot()).invoke(finalRule,0L,null);
        points.opts = ((IFn)NthVar.getRawRoot()).invoke(finalRule,1L,null);
        return points;
    }
}
public partial class ScoreRoundsBuilder{
    /// <summary>
    /// mk-score: the score function of a strategy {:rounds [[type opts] ...] :final [type opts]},
    /// taking the score so far, the sub-game's score, the summary's rounds and whether the sub-game
    /// ended.
    /// </summary>
    public IObj invokeTyped(Object strategy) {
        Object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(strategy);
        Object strategyMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(strategy)) : strategy;
        IndependenceScorer scorer = new IndependenceScorer();
        scorer.ScoreRoundFn = ((IFn)MkScoreFinalVar.getRawRoot()).invoke(RT.get(strategyMap,FinalKey));
        scorer.IndependenceFn = ((IFn)MkScoreRoundVar.getRawRoot()).invoke(RT.get(strategyMap,RoundsKey));
        return scorer;
    }
}
