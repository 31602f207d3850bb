/*
 * Supplies the :sdh implementation of the nornerio.eqw.rules/->base-rules multimethod. The static
 * constructor interns option keywords and resolves vars it shares with the rest of
 * nornerio.eqw.rules, including increased-count->score, which rules_expr_26 binds to an
 * IncreasedCountScoreFn. invoke ignores the dispatch value and asks BaseRulesData.Ndh for rules
 * built from opts with a player count of 4. rules_expr_28.eval registers an instance under :sdh,
 * after which a ->base-rules call that dispatches to :sdh reaches this invoke.
 */
using System;
using clojure.lang;



/// <summary>
/// MultiFn forwards both multimethod arguments unchanged, so (-&gt;base-rules x opts) arrives here
/// as invoke(x, opts).
/// </summary>
public class SdhRuleMethod : AFunction
{

    /// <summary>
    /// Keywords interned without a namespace are the same instance as any other keyword with that
    /// text, including those interned by EqwBaseRuleMethod. Option maps keyed with either class's
    /// fields therefore share their keys.
    /// </summary>
    internal static Keyword PassValidators;
    internal static Keyword ChongGuanMinCount;
    internal static Keyword StyleDetails;
    internal static Keyword BossSmallSlam;
    internal static Keyword Multiplier;
    internal static Keyword RawKey;
    internal static Keyword HideBottomCards;
    internal static Keyword ChallengerSmallSlam;
    internal static Keyword EndByLoseGreater;
    internal static Keyword MinimumBid;
    internal static Keyword ChallengerGreatSlam;
    internal static Keyword GreaterThan;
    internal static Keyword Ref;
    internal static Keyword IfKey;
    internal static Keyword GiveUpMinBid;
    internal static Keyword HighNumMainThreshold;
    internal static Keyword DealerBid;
    internal static Keyword Boss;
    internal static Keyword ChallengerWin;
    internal static Keyword NumsCount;
    internal static Keyword Independence;
    internal static Keyword BossGreatSlam;
    internal static Keyword Simple;
    internal static Keyword DigMultiplier;
    internal static Keyword Camp;
    internal static Keyword NotNextPos;
    internal static Keyword FirstPassButHighNumMain;
    internal static Keyword MaximumBid;
    internal static Keyword Type;
    internal static Keyword ChallengerWinScoreSection;
    internal static Keyword DigBottom;
    internal static Keyword UseRemoveSix;
    internal static Keyword PointFactor;
    internal static Keyword Final;
    internal static Keyword HighNumMainMaxBid;
    internal static Keyword Seven;
    internal static Keyword GiveUp;
    internal static Keyword SKey;
    internal static Keyword NoBid;
    internal static Keyword EndByLoseScore;
    internal static Keyword OtherBidHigherSpecialMax;
    internal static Keyword Challenger;
    internal static Keyword CKey;
    internal static Keyword ValidSuits;
    internal static Keyword RoundsTotal;
    internal static Keyword RemoveStrCards;
    internal static Keyword BottomBonus;
    internal static Keyword TotalChallengerScore;
    internal static Keyword DigCombiMultiplier;
    internal static Keyword ChallengerScoreDiff;
    internal static Keyword HKey;
    internal static Keyword From;
    internal static Keyword Score;
    internal static Keyword Opts;
    internal static Keyword GiveUpGreater;
    internal static Keyword Count;
    internal static Keyword ChongGuanFactor;
    internal static Keyword BKey;
    internal static Keyword Two;
    internal static Keyword Styles;
    internal static Keyword ChallengerScore;
    internal static Keyword Order;
    internal static Keyword DKey;
    internal static Keyword ChongGuan;
    internal static Keyword ScoreStrategy;
    internal static Keyword Rounds;
    internal static Keyword WithKings;
    internal static Keyword WithoutKings;
    internal static Keyword BossWin;
    internal static Keyword Kings;
    internal static Keyword BeatEachOther;
    internal static Keyword UseChongGuan;
    /// <summary>
    /// These are the namespace-wide vars, shared with EqwBaseRuleMethod and rules_expr_26 wherever
    /// the names match, so a root bound anywhere is visible through these fields.
    /// </summary>
    internal static Var IncreasedCountScoreVar;
    internal static Var NdhChallengerWinScoresFn;
    internal static Var CoreMerge;
    internal static Var CoreHashMap;
    internal static Var MultiplierConfigFn;
    internal static Var CoreApply;
    internal static Var NdhDefaultStyleDetails;
    internal static Var DefaultDigBottomStyles;
    internal static Var ChallengerWinScoresPerSectionFn;
    internal static Var CoreConcat;
    internal static Var CoreSeq;
    internal static Var CoreVector;
    internal static Var MaxChallengerScore;
    internal static Var CoreIsSeq;
    internal static Var RemoveStrCardsFn;
    internal static Var DigMultiplierConfigFn;
    internal static Var CoreList;
    internal static Var CoreHashSet;

    /// <summary>
    /// Runs once before the class is first used. It only interns names and binds no roots, so it
    /// does not depend on the order in which rules_expr_26 and rules_expr_28 run.
    /// </summary>
    static SdhRuleMethod()
    {
                PassValidators = Keyword.intern(null, "pass-validators");
                // The keyword text is the abbreviated chong-guan-min-cnt, so lookups must use that
                // exact spelling rather than the field name.
                ChongGuanMinCount = Keyword.intern(null, "chong-guan-min-cnt");
                StyleDetails = Keyword.intern(null, "style-details");
                BossSmallSlam = Keyword.intern(null, "boss-small-slam");
                Multiplier = Keyword.intern(null, "multiplier");
                RawKey = Keyword.intern(null, "r");
                HideBottomCards = Keyword.intern(null, "hide-bottom-cards?");
                ChallengerSmallSlam = Keyword.intern(null, "challenger-small-slam");
                // The trailing > and ? in names such as end-by-lose> and hide-bottom-cards? belong
                // to the keyword text and must be matched exactly.
                EndByLoseGreater = Keyword.intern(null, "end-by-lose>");
                MinimumBid = Keyword.intern(null, "minimum-bid");
                ChallengerGreatSlam = Keyword.intern(null, "challenger-great-slam");
                GreaterThan = Keyword.intern(null, ">");
                Ref = Keyword.intern(null, "ref");
                IfKey = Keyword.intern(null, "if");
                GiveUpMinBid = Keyword.intern(null, "give-up-min-bid");
                HighNumMainThreshold = Keyword.intern(null, "high-num-main-threshold");
                DealerBid = Keyword.intern(null, "dealer-bid");
                Boss = Keyword.intern(null, "boss");
                ChallengerWin = Keyword.intern(null, "challenger-win");
                NumsCount = Keyword.intern(null, "nums-count");
                Independence = Keyword.intern(null, "independence");
                BossGreatSlam = Keyword.intern(null, "boss-great-slam");
                Simple = Keyword.intern(null, "simple");
                DigMultiplier = Keyword.intern(null, "dig-multiplier");
                Camp = Keyword.intern(null, "camp");
                NotNextPos = Keyword.intern(null, "not-next-pos?");
                FirstPassButHighNumMain = Keyword.intern(null, "first-pass-but-high-num-main?");
                MaximumBid = Keyword.intern(null, "maximum-bid");
                Type = Keyword.intern(null, "type");
                ChallengerWinScoreSection = Keyword.intern(null, "challenger-win-score-section");
                DigBottom = Keyword.intern(null, "dig-bottom");
                UseRemoveSix = Keyword.intern(null, "use-remove-6?");
                PointFactor = Keyword.intern(null, "point-factor");
                Final = Keyword.intern(null, "final");
                HighNumMainMaxBid = Keyword.intern(null, "high-num-main-max-bid");
                // Keywords named by digits, :7 here and :2 below, are interned from their text and
                // equal any other keyword with that text.
                Seven = Keyword.intern(null, "7");
                GiveUp = Keyword.intern(null, "give-up");
                SKey = Keyword.intern(null, "s");
                NoBid = Keyword.intern(null, "no-bid");
                EndByLoseScore = Keyword.intern(null, "end-by-lose-score");
                OtherBidHigherSpecialMax = Keyword.intern(null, "other-bid-higher-special-max?");
                Challenger = Keyword.intern(null, "challenger");
                CKey = Keyword.intern(null, "c");
                ValidSuits = Keyword.intern(null, "valid-suits");
                RoundsTotal = Keyword.intern(null, "rounds-total");
                RemoveStrCards = Keyword.intern(null, "remove-str-cards");
                BottomBonus = Keyword.intern(null, "bottom-bonus");
                TotalChallengerScore = Keyword.intern(null, "total-challenger-score");
                DigCombiMultiplier = Keyword.intern(null, "dig-combi->multplier");
                ChallengerScoreDiff = Keyword.intern(null, "challenger-score-diff");
                HKey = Keyword.intern(null, "h");
                From = Keyword.intern(null, "from");
                Score = Keyword.intern(null, "score");
                Opts = Keyword.intern(null, "opts");
                GiveUpGreater = Keyword.intern(null, "give-up>");
                Count = Keyword.intern(null, "count");
                ChongGuanFactor = Keyword.intern(null, "chong-guan-factor");
                BKey = Keyword.intern(null, "b");
                Two = Keyword.intern(null, "2");
                Styles = Keyword.intern(null, "styles");
                ChallengerScore = Keyword.intern(null, "challenger-score");
                Order = Keyword.intern(null, "order");
                DKey = Keyword.intern(null, "d");
                ChongGuan = Keyword.intern(null, "chong-guan");
                ScoreStrategy = Keyword.intern(null, "score-strategy");
                Rounds = Keyword.intern(null, "rounds");
                WithKings = Keyword.intern(null, "with-kings");
                WithoutKings = Keyword.intern(null, "without-kings");
                BossWin = Keyword.intern(null, "boss-win");
                Kings = Keyword.intern(null, "kings");
                BeatEachOther = Keyword.intern(null, "beat-each-other");
                UseChongGuan = Keyword.intern(null, "use-chong-guan?");
                // Resolves the same var that rules_expr_26.eval binds. Until that eval runs, the
                // var's root is unbound and getRawRoot does not yield a function.
                IncreasedCountScoreVar = RT.var("nornerio.eqw.rules", "increased-count->score");
                NdhChallengerWinScoresFn = RT.var("nornerio.eqw.rules", "->ndh-challenger-win-scores");
                CoreMerge = RT.var("clojure.core", "merge");
                CoreHashMap = RT.var("clojure.core", "hash-map");
                MultiplierConfigFn = RT.var("nornerio.eqw.rules", "->multiplier-config");
                CoreApply = RT.var("clojure.core", "apply");
                // Unlike the eqw method, invoke here does not read a style-details var; it passes
                // only opts and the player count.
                NdhDefaultStyleDetails = RT.var("nornerio.eqw.rules", "ndh-default-style-details");
                DefaultDigBottomStyles = RT.var("nornerio.eqw.rules", "default-dig-bottom-styles");
                ChallengerWinScoresPerSectionFn = RT.var("nornerio.eqw.rules", "->challenger-win-scores-per-section");
                CoreConcat = RT.var("clojure.core", "concat");
                CoreSeq = RT.var("clojure.core", "seq");
                CoreVector = RT.var("clojure.core", "vector");
                MaxChallengerScore = RT.var("nornerio.eqw.rules", "max-challenger-score");
                CoreIsSeq = RT.var("clojure.core", "seq?");
                RemoveStrCardsFn = RT.var("nornerio.eqw.rules", "->remove-str-cards");
                DigMultiplierConfigFn = RT.var("nornerio.eqw.rules", "->dig-multiplier-config");
                CoreList = RT.var("clojure.core", "list");
                CoreHashSet = RT.var("clojure.core", "hash-set");
    }


    /// <summary>
    /// The sdh rules, four players, for the options `opts`.
    /// </summary>
    public override object invoke(object type, object opts)
    {
        // The count is a long literal, matching Clojure's default integer type. type, the dispatch
        // argument, is never read, so the result depends only on opts and on what
        // BaseRulesData.Ndh derives from the count 4.
        return BaseRulesData.Ndh(opts, 4L);
    }

    /// <summary>
    /// Declares arity 2 only. A call with any other argument count reaches AFunction's default for
    /// that arity, which throws an arity exception.
    /// </summary>
    public override Boolean HasArity(int f)
    {
        switch (f)
        {
        case 2:
        return true;
        default:
            return false;
        }
    }
}


namespace nornerio.eqw
{
  public static class rules_expr_28
  {
    /// <summary>
    /// Casts the -&gt;base-rules root to MultiFn and adds a new SdhRuleMethod under :sdh. The cast
    /// fails if the var is unbound or holds anything else, and repeating eval replaces the :sdh
    /// entry.
    /// </summary>
    public static void eval()
    {
                ((MultiFn)RT.var("nornerio.eqw.rules", "->base-rules").getRawRoot())
  .addMethod(Keyword.intern(null, "sdh"), new SdhRuleMethod());
    }

  }
  public static class rules_expr_29
  {
    /// <summary>
    /// Has no effect; calling it changes no state.
    /// </summary>
    public static void eval()
    {
    }

  }
}
