/*
 * Supplies the :eqw implementation of the nornerio.eqw.rules/->base-rules multimethod. The static
 * constructor interns option keywords and resolves vars from clojure.core and nornerio.eqw.rules.
 * The two-argument invoke ignores the dispatch value and hands the options, the current root of
 * eqw-default-style-details and null to BaseRulesData.Eqw. rules_expr_24.eval registers an
 * instance with the multimethod, so it must run after ->base-rules holds a MultiFn, and the var
 * roots that invoke reads must be bound before any dispatch reaches it.
 */
using System;
using clojure.lang;



/// <summary>
/// MultiFn passes the multimethod's own arguments through unchanged, so a call (-&gt;base-rules x
/// opts) arrives here as invoke(x, opts).
/// </summary>
public class EqwBaseRuleMethod : AFunction
{

    /// <summary>
    /// Each keyword is interned with no namespace, so it is the same instance that any other
    /// Keyword.intern(null, name) with that text returns, and it equals the matching keyword
    /// literal in Clojure code.
    /// </summary>
    internal static Keyword MultiOneBid;
    internal static Keyword StyleDetails;
    internal static Keyword BossSmallSlam;
    internal static Keyword Multiplier;
    internal static Keyword RawKey;
    internal static Keyword ChallengerSmallSlam;
    internal static Keyword ChallengerGreatSlam;
    internal static Keyword GreaterThan;
    internal static Keyword IfKey;
    internal static Keyword GiveUpMinBid;
    internal static Keyword DealerBid;
    internal static Keyword Boss;
    internal static Keyword ChallengerWin;
    internal static Keyword ChallengerGreatSlam7;
    internal static Keyword Pair;
    internal static Keyword Independence;
    internal static Keyword BossGreatSlam;
    internal static Keyword Simple;
    internal static Keyword DigMultiplier;
    internal static Keyword Camp;
    internal static Keyword HintMainCards;
    internal static Keyword MaximumBid;
    internal static Keyword Type;
    internal static Keyword ChallengerWinScoreSection;
    internal static Keyword DigBottom;
    internal static Keyword Vice;
    internal static Keyword ChallengerGreatSlam8;
    internal static Keyword PointFactor;
    internal static Keyword Final;
    internal static Keyword Seven;
    internal static Keyword GiveUp;
    internal static Keyword NoBid;
    internal static Keyword HideBuriedCards;
    internal static Keyword Challenger;
    internal static Keyword ChallengerGreatSlam5;
    internal static Keyword RoundsTotal;
    internal static Keyword BottomBonus;
    internal static Keyword TotalChallengerScore;
    internal static Keyword DigCombiMultiplier;
    internal static Keyword ChallengerScoreDiff;
    internal static Keyword From;
    internal static Keyword Score;
    internal static Keyword Opts;
    internal static Keyword GiveUpGreater;
    internal static Keyword PairsCount;
    internal static Keyword Count;
    internal static Keyword ChongGuanFactor;
    internal static Keyword ChallengerGreatSlam4;
    internal static Keyword KeyB;
    internal static Keyword Two;
    internal static Keyword Styles;
    internal static Keyword ChallengerScore;
    internal static Keyword Order;
    internal static Keyword Point;
    internal static Keyword ChongGuan;
    internal static Keyword ChallengerGreatSlamSuper;
    internal static Keyword ChallengerGreatSlam6;
    internal static Keyword ScoreStrategy;
    internal static Keyword Rounds;
    internal static Keyword WithKings;
    internal static Keyword WithoutKings;
    internal static Keyword BossWin;
    internal static Keyword Kings;
    internal static Keyword Chief;
    internal static Keyword BeatEachOther;
    internal static Keyword UseChongGuan;
    /// <summary>
    /// Each Var field is the namespace-wide var, so a later bindRoot on it is seen by every holder.
    /// getRawRoot reads the root directly and bypasses any thread-local binding.
    /// </summary>
    internal static Var CoreMerge;
    internal static Var CoreHashMap;
    internal static Var MultiplierConfigFn;
    internal static Var CoreInc;
    internal static Var CoreApply;
    internal static Var DefaultDigBottomStyles;
    internal static Var ChallengerWinScoresPerSectionFn;
    internal static Var CoreConcat;
    internal static Var CoreSeq;
    internal static Var CoreVector;
    /// <summary>
    /// Of these vars, invoke reads only this one.
    /// </summary>
    internal static Var EqwDefaultStyleDetails;
    internal static Var MaxChallengerScore;
    internal static Var CoreIsSeq;
    internal static Var DigMultiplierConfigFn;
    internal static Var CoreList;
    internal static Var CoreLessThan;
    internal static Var CoreHashSet;

    /// <summary>
    /// Runs once before the class is first used, so every field is set before invoke or HasArity
    /// can run.
    /// </summary>
    static EqwBaseRuleMethod()
    {
                // Each intern call is independent and returns the same keyword on repeat, so the
                // order of these assignments does not matter.
                MultiOneBid = Keyword.intern(null, "multi-1-bid>");
                StyleDetails = Keyword.intern(null, "style-details");
                BossSmallSlam = Keyword.intern(null, "boss-small-slam");
                Multiplier = Keyword.intern(null, "multiplier");
                RawKey = Keyword.intern(null, "r");
                ChallengerSmallSlam = Keyword.intern(null, "challenger-small-slam");
                ChallengerGreatSlam = Keyword.intern(null, "challenger-great-slam");
                GreaterThan = Keyword.intern(null, ">");
                IfKey = Keyword.intern(null, "if");
                GiveUpMinBid = Keyword.intern(null, "give-up-min-bid");
                DealerBid = Keyword.intern(null, "dealer-bid");
                Boss = Keyword.intern(null, "boss");
                ChallengerWin = Keyword.intern(null, "challenger-win");
                ChallengerGreatSlam7 = Keyword.intern(null, "challenger-great-slam-7");
                Pair = Keyword.intern(null, "pair");
                Independence = Keyword.intern(null, "independence");
                BossGreatSlam = Keyword.intern(null, "boss-great-slam");
                Simple = Keyword.intern(null, "simple");
                DigMultiplier = Keyword.intern(null, "dig-multiplier");
                Camp = Keyword.intern(null, "camp");
                HintMainCards = Keyword.intern(null, "hint-main-cards?");
                MaximumBid = Keyword.intern(null, "maximum-bid");
                Type = Keyword.intern(null, "type");
                ChallengerWinScoreSection = Keyword.intern(null, "challenger-win-score-section");
                DigBottom = Keyword.intern(null, "dig-bottom");
                Vice = Keyword.intern(null, "vice");
                ChallengerGreatSlam8 = Keyword.intern(null, "challenger-great-slam-8");
                PointFactor = Keyword.intern(null, "point-factor");
                Final = Keyword.intern(null, "final");
                Seven = Keyword.intern(null, "7");
                GiveUp = Keyword.intern(null, "give-up");
                NoBid = Keyword.intern(null, "no-bid");
                HideBuriedCards = Keyword.intern(null, "hide-buried-cards?");
                Challenger = Keyword.intern(null, "challenger");
                ChallengerGreatSlam5 = Keyword.intern(null, "challenger-great-slam-5");
                RoundsTotal = Keyword.intern(null, "rounds-total");
                BottomBonus = Keyword.intern(null, "bottom-bonus");
                TotalChallengerScore = Keyword.intern(null, "total-challenger-score");
                DigCombiMultiplier = Keyword.intern(null, "dig-combi->multplier");
                ChallengerScoreDiff = Keyword.intern(null, "challenger-score-diff");
                From = Keyword.intern(null, "from");
                Score = Keyword.intern(null, "score");
                Opts = Keyword.intern(null, "opts");
                // Characters such as > and ? are part of the keyword text, as in give-up> and
                // hint-main-cards?, so any lookup must use exactly the same text.
                GiveUpGreater = Keyword.intern(null, "give-up>");
                PairsCount = Keyword.intern(null, "pairs-count");
                Count = Keyword.intern(null, "count");
                ChongGuanFactor = Keyword.intern(null, "chong-guan-factor");
                ChallengerGreatSlam4 = Keyword.intern(null, "challenger-great-slam-4");
                KeyB = Keyword.intern(null, "b");
                Two = Keyword.intern(null, "2");
                Styles = Keyword.intern(null, "styles");
                ChallengerScore = Keyword.intern(null, "challenger-score");
                Order = Keyword.intern(null, "order");
                Point = Keyword.intern(null, "point");
                ChongGuan = Keyword.intern(null, "chong-guan");
                ChallengerGreatSlamSuper = Keyword.intern(null, "challenger-great-slam-super");
                ChallengerGreatSlam6 = Keyword.intern(null, "challenger-great-slam-6");
                ScoreStrategy = Keyword.intern(null, "score-strategy");
                Rounds = Keyword.intern(null, "rounds");
                WithKings = Keyword.intern(null, "with-kings");
                WithoutKings = Keyword.intern(null, "without-kings");
                BossWin = Keyword.intern(null, "boss-win");
                Kings = Keyword.intern(null, "kings");
                Chief = Keyword.intern(null, "chief");
                BeatEachOther = Keyword.intern(null, "beat-each-other");
                UseChongGuan = Keyword.intern(null, "use-chong-guan?");
                // Vars from nornerio.eqw.rules (->multiplier-config,
                // ->challenger-win-scores-per-section and others) are only interned here. Their
                // roots must be bound before this method runs, otherwise getRawRoot yields an
                // unbound value.
                CoreMerge = RT.var("clojure.core", "merge");
                CoreHashMap = RT.var("clojure.core", "hash-map");
                MultiplierConfigFn = RT.var("nornerio.eqw.rules", "->multiplier-config");
                CoreInc = RT.var("clojure.core", "inc");
                CoreApply = RT.var("clojure.core", "apply");
                DefaultDigBottomStyles = RT.var("nornerio.eqw.rules", "default-dig-bottom-styles");
                ChallengerWinScoresPerSectionFn = RT.var("nornerio.eqw.rules", "->challenger-win-scores-per-section");
                CoreConcat = RT.var("clojure.core", "concat");
                CoreSeq = RT.var("clojure.core", "seq");
                CoreVector = RT.var("clojure.core", "vector");
                EqwDefaultStyleDetails = RT.var("nornerio.eqw.rules", "eqw-default-style-details");
                MaxChallengerScore = RT.var("nornerio.eqw.rules", "max-challenger-score");
                CoreIsSeq = RT.var("clojure.core", "seq?");
                DigMultiplierConfigFn = RT.var("nornerio.eqw.rules", "->dig-multiplier-config");
                CoreList = RT.var("clojure.core", "list");
                CoreLessThan = RT.var("clojure.core", "<");
                CoreHashSet = RT.var("clojure.core", "hash-set");
    }


    /// <summary>
    /// The eqw rules for the options `opts`.
    /// </summary>
    public override object invoke(object type, object opts)
    {
        // type receives the multimethod's dispatch argument and is never read. The style details
        // are read from the var's root on each call, so a new root bound to
        // eqw-default-style-details is picked up by later calls. The third argument is always
        // null.
        return BaseRulesData.Eqw(opts, EqwDefaultStyleDetails.getRawRoot(), null);
    }

    /// <summary>
    /// Reports arity 2 only, matching the single invoke override. A call with any other argument
    /// count reaches AFunction's default for that arity, which throws an arity exception.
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
  public static class rules_expr_24
  {
    /// <summary>
    /// Looks up -&gt;base-rules, casts its root to MultiFn and adds a new EqwBaseRuleMethod under
    /// :eqw. The cast throws if the root is unbound or is not a MultiFn. Calling eval again
    /// replaces the :eqw entry with a fresh instance.
    /// </summary>
    public static void eval()
    {
                ((MultiFn)
     RT.var("nornerio.eqw.rules", "->base-rules").getRawRoot())
    .addMethod(Keyword.intern(null, "eqw"), new EqwBaseRuleMethod());
    }

  }
  public static class rules_expr_25
  {
    /// <summary>
    /// Has no effect; calling it changes no state.
    /// </summary>
    public static void eval()
    {
    }

  }
}
