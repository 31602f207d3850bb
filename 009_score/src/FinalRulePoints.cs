/*
 * Computes one rule's points and stores them in the score map under :final. Each instance carries
 * a rule's type and opts. Each call packs them into a {:type … :opts …} map, passes that map with
 * the score and summary to final-rule-points, and assoc's the returned points onto the score.
 */
using System;
using Magic;
using clojure.lang;
using c=clojure.lang;



public class FinalRulePoints : c.AFunction
{
    internal static Keyword TypeKeyword;

    internal static Keyword FinalKeyword;

    internal static Keyword OptsKeyword;

    internal static Var FinalRulePointsVar;

    internal static Var AssocVar;

    /// <summary>
    /// The public constructor leaves type and opts null, and invoke passes whatever they hold into
    /// the rule map.
    /// </summary>
    internal Object type;

    internal Object opts;

    static FinalRulePoints()
    {
        FinalRulePoints.TypeKeyword = Keyword.intern((string)null, "type");
        FinalRulePoints.FinalKeyword = Keyword.intern((string)null, "final");
        FinalRulePoints.OptsKeyword = Keyword.intern((string)null, "opts");
        FinalRulePoints.FinalRulePointsVar = RT.@var("norsavel.meta-game.score.core", "final-rule-points");
        FinalRulePoints.AssocVar = RT.@var("clojure.core", "assoc");
    }

    public FinalRulePoints()
    {
    }

    /// <summary>
    /// The final score function of one rule: the score with the rule's points under :final.
    /// </summary>
    public override System.Object invoke(System.Object score, System.Object summary)
    {
        // getRawRoot is read on every call, so a later redefinition of final-rule-points takes
        // effect without a new instance.
        System.Object points = ((IFn)FinalRulePoints.FinalRulePointsVar.getRawRoot()).invoke(RT.mapUniqueKeys(FinalRulePoints.TypeKeyword, type, FinalRulePoints.OptsKeyword, opts), score, summary);
        // assoc returns a new map, so the caller's score is unchanged; any earlier :final value is
        // replaced.
        return ((IFn)FinalRulePoints.AssocVar.getRawRoot()).invoke(score, FinalRulePoints.FinalKeyword, points);
    }
    public override bool HasArity(System.Int32 arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
