/*
 * Sets :final of the score to what final-rule-points returns for a {:type :opts} rule map rebuilt
 * from the captured fields, given the score and summary.
 */
using clojure.lang;

public class FinalRuleAssigner : AFunction
{
    internal static Keyword TypeKeyword;
    internal static Keyword FinalKeyword;
    internal static Keyword OptsKeyword;
    internal static Var FinalRulePointsVar;
    internal static Var AssocVar;
    /// <summary>
    /// Rule type and options, stored apart and rejoined into one map for each call.
    /// </summary>
    internal object type;
    internal object opts;

    static FinalRuleAssigner() {
        TypeKeyword = RT.keyword(null, "type");
        FinalKeyword = RT.keyword(null, "final");
        OptsKeyword = RT.keyword(null, "opts");
        FinalRulePointsVar = RT.var("nornerio.gd.score", "final-rule-points");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public FinalRuleAssigner()
    {
    }

    public override object invoke(object score, object detail) {
        // final-rule-points sees the score before the assoc, and any earlier :final value is
        // replaced.
        return ((IFn)AssocVar.getRawRoot()).invoke(score, FinalKeyword, ((IFn)FinalRulePointsVar.getRawRoot()).invoke(RT.mapUniqueKeys(TypeKeyword, type, OptsKeyword, opts), score, detail));
    }

    public override bool HasArity(int arity){
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}
