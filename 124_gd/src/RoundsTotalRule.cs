/*
 * This is the final-rule-points method for :rounds-total. Its final points are the per-seat
 * running total at :rounds :total of the score. The rule and the summary are ignored, and a score
 * without rounds gives nil.
 */
using clojure.lang;

public class RoundsTotalRule : AFunction
{
    internal static Keyword TotalKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var GetInVar;

    static RoundsTotalRule() {
        TotalKeyword = RT.keyword(null, "total");
        RoundsKeyword = RT.keyword(null, "rounds");
        GetInVar = RT.var("clojure.core", "get-in");
    }

    public RoundsTotalRule()
    {
    }

    public override object invoke(object rule, object score, object detail) {
        return ((IFn)GetInVar.getRawRoot()).invoke(score, RT.vector(RoundsKeyword, TotalKeyword));
    }

    public override bool HasArity(int arity){
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
}
