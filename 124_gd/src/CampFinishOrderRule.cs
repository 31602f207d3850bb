using clojure.lang;

/// <summary>
/// Method for single-rule-points under :camp-finish-order. It reads :finish-order, :players and
/// :base-score from :opts and combines them with count, * and +.
/// </summary>
public class CampFinishOrderRule : AFunction
{
    internal static Keyword FinishOrderKeyword;
    internal static Keyword OptsKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword BaseScoreKeyword;
    internal static Var CountVar;
    internal static Var MultiplyVar;
    internal static Var SeqPredicateVar;
    internal static Var PlusVar;
    internal static Var GetInVar;
    internal static Var SeqVar;

    static CampFinishOrderRule() {
        FinishOrderKeyword = RT.keyword(null, "finish-order");
        OptsKeyword = RT.keyword(null, "opts");
        PlayersKeyword = RT.keyword(null, "players");
        BaseScoreKeyword = RT.keyword(null, "base-score");
        CountVar = RT.var("clojure.core", "count");
        MultiplyVar = RT.var("clojure.core", "*");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        PlusVar = RT.var("clojure.core", "+");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CampFinishOrderRule()
    {
    }

    /// <summary>
    /// Only the four-argument call is accepted, the same count the dispatch function takes.
    /// </summary>
    public override bool HasArity(int arity){
        if ((arity != 4)) {
            return false;
        }
        return true;
    }
}
