/*
 * Supplies the rules for the :edh case of the ->base-rules multimethod by delegating to
 * BaseRulesData.Ndh with a player count of three. rules_expr_30 registers an instance under the
 * :edh dispatch value. When the multimethod dispatches on :edh, it calls invoke with the dispatch
 * type and the options map, and only the options are forwarded. A static constructor fills the
 * keyword and Var fields once, before the class is first used. HasArity reports that only
 * two-argument calls are accepted.
 */
using System;
using clojure.lang;

/// <summary>
/// Derives from AFunction so an instance can be stored and called as a Clojure function value. A
/// call with any argument count other than the overridden invoke falls through to the base class,
/// which throws an arity exception.
/// </summary>
public class EdhRuleFunction : AFunction
{
    /// <summary>
    /// Keyword fields, each set in the static constructor. Keyword.intern returns the same instance
    /// for equal names, so each field is identical to the keyword that a literal with that name
    /// produces and can be compared by reference.
    /// </summary>
    internal static Keyword PassValidatorsKey;
    internal static Keyword ChongGuanMinCntKey;
    internal static Keyword StyleDetailsKey;
    internal static Keyword BossSmallSlamKey;
    internal static Keyword MultiplierKey;
    internal static Keyword RKey;
    internal static Keyword HideBottomCardsKey;
    internal static Keyword ChallengerSmallSlamKey;
    internal static Keyword EndByLoseKey;
    internal static Keyword MinimumBidKey;
    internal static Keyword ChallengerGreatSlamKey;
    internal static Keyword GreaterKey;
    internal static Keyword RefKey;
    internal static Keyword IfKey;
    internal static Keyword GiveUpMinBidKey;
    internal static Keyword HighNumMainThresholdKey;
    internal static Keyword DealerBidKey;
    internal static Keyword BossKey;
    internal static Keyword ChallengerWinKey;
    internal static Keyword NumsCountKey;
    internal static Keyword IndependenceKey;
    internal static Keyword BossGreatSlamKey;
    internal static Keyword SimpleKey;
    internal static Keyword DigMultiplierKey;
    internal static Keyword CampKey;
    internal static Keyword NotNextPosKey;
    internal static Keyword FirstPassButHighNumMainKey;
    internal static Keyword MaximumBidKey;
    internal static Keyword TypeKey;
    internal static Keyword ChallengerWinScoreSectionKey;
    internal static Keyword DigBottomKey;
    internal static Keyword PointFactorKey;
    internal static Keyword FinalKey;
    internal static Keyword HighNumMainMaxBidKey;
    internal static Keyword SevenKey;
    internal static Keyword GiveUpKey;
    internal static Keyword SKey;
    internal static Keyword NoBidKey;
    internal static Keyword EndByLoseScoreKey;
    internal static Keyword OtherBidHigherSpecialMaxKey;
    internal static Keyword ChallengerKey;
    internal static Keyword CKey;
    internal static Keyword ValidSuitsKey;
    internal static Keyword RoundsTotalKey;
    internal static Keyword RemoveStrCardsKey;
    internal static Keyword BottomBonusKey;
    internal static Keyword TotalChallengerScoreKey;
    internal static Keyword DigCombiMultiplierKey;
    internal static Keyword ChallengerScoreDiffKey;
    internal static Keyword HKey;
    internal static Keyword FromKey;
    internal static Keyword ScoreKey;
    internal static Keyword OptsKey;
    internal static Keyword GiveUpGreaterKey;
    internal static Keyword CountKey;
    internal static Keyword ChongGuanFactorKey;
    internal static Keyword BKey;
    internal static Keyword TwoKey;
    internal static Keyword StylesKey;
    internal static Keyword ChallengerScoreKey;
    internal static Keyword OrderKey;
    internal static Keyword DKey;
    internal static Keyword ChongGuanKey;
    internal static Keyword ScoreStrategyKey;
    internal static Keyword RoundsKey;
    internal static Keyword WithKingsKey;
    internal static Keyword WithoutKingsKey;
    internal static Keyword BossWinKey;
    internal static Keyword KingsKey;
    internal static Keyword PlayersNumKey;
    internal static Keyword BeatEachOtherKey;
    internal static Keyword UseChongGuanKey;
    /// <summary>
    /// Var fields resolved by namespace and name. Each holds the Var object rather than its current
    /// value, so a later redefinition in that namespace is seen whenever the Var is dereferenced at
    /// call time.
    /// </summary>
    internal static Var IncreasedCountScoreVar;
    internal static Var NdhChallengerWinScoresVar;
    internal static Var MergeVar;
    internal static Var HashMapVar;
    internal static Var MultiplierConfigVar;
    internal static Var ApplyVar;
    internal static Var NdhDefaultStyleDetailsVar;
    internal static Var DefaultDigBottomStylesVar;
    internal static Var ChallengerWinScoresPerSectionVar;
    internal static Var ConcatVar;
    internal static Var SeqVar;
    internal static Var VectorVar;
    internal static Var MaxChallengerScoreVar;
    internal static Var SeqPredicateVar;
    internal static Var RemoveStrCardsVar;
    internal static Var DigMultiplierConfigVar;
    internal static Var ListVar;
    internal static Var HashSetVar;

    /// <summary>
    /// Runs once, before the first instance is built or any static field is read, so every field is
    /// set before invoke can run. The keywords are interned before the Vars are resolved, but
    /// neither group reads the other.
    /// </summary>
    static EdhRuleFunction()
    {
        // The first argument is the namespace, and null gives an unqualified keyword such as
        // :pass-validators, matching a keyword written without a namespace prefix.
        PassValidatorsKey = Keyword.intern((String)null, "pass-validators");
        ChongGuanMinCntKey = Keyword.intern((String)null, "chong-guan-min-cnt");
        StyleDetailsKey = Keyword.intern((String)null, "style-details");
        BossSmallSlamKey = Keyword.intern((String)null, "boss-small-slam");
        MultiplierKey = Keyword.intern((String)null, "multiplier");
        RKey = Keyword.intern((String)null, "r");
        HideBottomCardsKey = Keyword.intern((String)null, "hide-bottom-cards?");
        ChallengerSmallSlamKey = Keyword.intern((String)null, "challenger-small-slam");
        EndByLoseKey = Keyword.intern((String)null, "end-by-lose>");
        MinimumBidKey = Keyword.intern((String)null, "minimum-bid");
        ChallengerGreatSlamKey = Keyword.intern((String)null, "challenger-great-slam");
        // Keyword names may be symbols or digits: this one is :>, and SevenKey and TwoKey below
        // are :7 and :2.
        GreaterKey = Keyword.intern((String)null, ">");
        RefKey = Keyword.intern((String)null, "ref");
        IfKey = Keyword.intern((String)null, "if");
        GiveUpMinBidKey = Keyword.intern((String)null, "give-up-min-bid");
        HighNumMainThresholdKey = Keyword.intern((String)null, "high-num-main-threshold");
        DealerBidKey = Keyword.intern((String)null, "dealer-bid");
        BossKey = Keyword.intern((String)null, "boss");
        ChallengerWinKey = Keyword.intern((String)null, "challenger-win");
        NumsCountKey = Keyword.intern((String)null, "nums-count");
        IndependenceKey = Keyword.intern((String)null, "independence");
        BossGreatSlamKey = Keyword.intern((String)null, "boss-great-slam");
        SimpleKey = Keyword.intern((String)null, "simple");
        DigMultiplierKey = Keyword.intern((String)null, "dig-multiplier");
        CampKey = Keyword.intern((String)null, "camp");
        NotNextPosKey = Keyword.intern((String)null, "not-next-pos?");
        FirstPassButHighNumMainKey = Keyword.intern((String)null, "first-pass-but-high-num-main?");
        MaximumBidKey = Keyword.intern((String)null, "maximum-bid");
        TypeKey = Keyword.intern((String)null, "type");
        ChallengerWinScoreSectionKey = Keyword.intern((String)null, "challenger-win-score-section");
        DigBottomKey = Keyword.intern((String)null, "dig-bottom");
        PointFactorKey = Keyword.intern((String)null, "point-factor");
        FinalKey = Keyword.intern((String)null, "final");
        HighNumMainMaxBidKey = Keyword.intern((String)null, "high-num-main-max-bid");
        SevenKey = Keyword.intern((String)null, "7");
        GiveUpKey = Keyword.intern((String)null, "give-up");
        SKey = Keyword.intern((String)null, "s");
        NoBidKey = Keyword.intern((String)null, "no-bid");
        EndByLoseScoreKey = Keyword.intern((String)null, "end-by-lose-score");
        OtherBidHigherSpecialMaxKey = Keyword.intern((String)null, "other-bid-higher-special-max?");
        ChallengerKey = Keyword.intern((String)null, "challenger");
        CKey = Keyword.intern((String)null, "c");
        ValidSuitsKey = Keyword.intern((String)null, "valid-suits");
        RoundsTotalKey = Keyword.intern((String)null, "rounds-total");
        RemoveStrCardsKey = Keyword.intern((String)null, "remove-str-cards");
        BottomBonusKey = Keyword.intern((String)null, "bottom-bonus");
        TotalChallengerScoreKey = Keyword.intern((String)null, "total-challenger-score");
        DigCombiMultiplierKey = Keyword.intern((String)null, "dig-combi->multplier");
        ChallengerScoreDiffKey = Keyword.intern((String)null, "challenger-score-diff");
        HKey = Keyword.intern((String)null, "h");
        FromKey = Keyword.intern((String)null, "from");
        ScoreKey = Keyword.intern((String)null, "score");
        OptsKey = Keyword.intern((String)null, "opts");
        GiveUpGreaterKey = Keyword.intern((String)null, "give-up>");
        CountKey = Keyword.intern((String)null, "count");
        ChongGuanFactorKey = Keyword.intern((String)null, "chong-guan-factor");
        BKey = Keyword.intern((String)null, "b");
        TwoKey = Keyword.intern((String)null, "2");
        StylesKey = Keyword.intern((String)null, "styles");
        ChallengerScoreKey = Keyword.intern((String)null, "challenger-score");
        OrderKey = Keyword.intern((String)null, "order");
        DKey = Keyword.intern((String)null, "d");
        ChongGuanKey = Keyword.intern((String)null, "chong-guan");
        ScoreStrategyKey = Keyword.intern((String)null, "score-strategy");
        RoundsKey = Keyword.intern((String)null, "rounds");
        WithKingsKey = Keyword.intern((String)null, "with-kings");
        WithoutKingsKey = Keyword.intern((String)null, "without-kings");
        BossWinKey = Keyword.intern((String)null, "boss-win");
        KingsKey = Keyword.intern((String)null, "kings");
        PlayersNumKey = Keyword.intern((String)null, "players-num");
        BeatEachOtherKey = Keyword.intern((String)null, "beat-each-other");
        UseChongGuanKey = Keyword.intern((String)null, "use-chong-guan?");
        // RT.var finds or creates both the namespace and the Var, leaving the Var unbound if
        // nothing has defined it yet. Resolution here therefore succeeds even before that
        // namespace is loaded, and only calling or dereferencing an unbound Var fails.
        IncreasedCountScoreVar = RT.var("nornerio.eqw.rules", "increased-count->score");
        NdhChallengerWinScoresVar = RT.var("nornerio.eqw.rules", "->ndh-challenger-win-scores");
        MergeVar = RT.var("clojure.core", "merge");
        HashMapVar = RT.var("clojure.core", "hash-map");
        MultiplierConfigVar = RT.var("nornerio.eqw.rules", "->multiplier-config");
        ApplyVar = RT.var("clojure.core", "apply");
        NdhDefaultStyleDetailsVar = RT.var("nornerio.eqw.rules", "ndh-default-style-details");
        DefaultDigBottomStylesVar = RT.var("nornerio.eqw.rules", "default-dig-bottom-styles");
        ChallengerWinScoresPerSectionVar = RT.var("nornerio.eqw.rules", "->challenger-win-scores-per-section");
        ConcatVar = RT.var("clojure.core", "concat");
        SeqVar = RT.var("clojure.core", "seq");
        VectorVar = RT.var("clojure.core", "vector");
        MaxChallengerScoreVar = RT.var("nornerio.eqw.rules", "max-challenger-score");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        RemoveStrCardsVar = RT.var("nornerio.eqw.rules", "->remove-str-cards");
        DigMultiplierConfigVar = RT.var("nornerio.eqw.rules", "->dig-multiplier-config");
        ListVar = RT.var("clojure.core", "list");
        HashSetVar = RT.var("clojure.core", "hash-set");
    }

    /// <summary>
    /// Carries no instance state because every field is static, so all instances behave alike and a
    /// single one is enough for registration.
    /// </summary>
    public EdhRuleFunction()
    {
    }

    /// <summary>
    /// The edh rules, three players, for the options `opts`.
    /// </summary>
    public override object invoke(object type, object opts)
    {
        // The dispatch value in type is not passed on, while opts goes through unchanged. The
        // player count is written as a long, the integer type Clojure uses for its literals, so
        // Ndh receives the same kind of number a Clojure caller would pass. For example, a
        // multimethod call with :edh and an options map reaches this line and returns Ndh's result
        // for that map and 3.
        return BaseRulesData.Ndh(opts, 3L);
    }

    /// <summary>
    /// Answers whether this function accepts f arguments.
    /// </summary>
    public override bool HasArity(int f)
    {
        // Only a count of two matches the invoke override above, one argument for the dispatch
        // type and one for the options. Any other count would reach AFunction's default overloads.
        if (f != 2)
        {
            return false;
        }
        return true;
    }
}
