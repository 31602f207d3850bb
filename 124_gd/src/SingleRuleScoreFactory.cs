/*
 * Turns a [type opts] pair, such as a map entry, into a single-rule score function. It does this
 * by calling mk-score-single-rule with {:type type :opts opts}.
 */
using clojure.lang;

public class SingleRuleScoreFactory : AFunction
{
    internal static Keyword TypeKeyword;
    internal static Keyword OptsKeyword;
    internal static Var NthVar;
    internal static Var MkScoreSingleRuleVar;

    static SingleRuleScoreFactory() {
        TypeKeyword = RT.keyword(null, "type");
        OptsKeyword = RT.keyword(null, "opts");
        NthVar = RT.var("clojure.core", "nth");
        MkScoreSingleRuleVar = RT.var("nornerio.gd.score", "mk-score-single-rule");
    }

    public SingleRuleScoreFactory()
    {
    }

    public override object invoke(object entry) {
        // nth with a default gives nil for a missing element, so a short or nil entry yields nil
        // type or opts instead of throwing.
        object type = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object opts = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        return ((IFn)MkScoreSingleRuleVar.getRawRoot()).invoke(RT.mapUniqueKeys(TypeKeyword, type, OptsKeyword, opts));
    }

    public override bool HasArity(int arity){
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}
