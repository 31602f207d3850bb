/*
 * Returns the :type of its first argument, the rule, and ignores the other two arguments.
 */
using clojure.lang;

public class RuleKindSelector : AFunction
{
    internal static Keyword KindKeyword;

    static RuleKindSelector() {
        KindKeyword = RT.keyword(null, "type");
    }

    public RuleKindSelector()
    {
    }

    public override object invoke(object rule, object acc, object context) {
        // Calling a keyword looks it up in the map, so a rule without :type gives nil.
        return ((IFn)KindKeyword).invoke(rule);
    }

    public override bool HasArity(int arity){
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
}
