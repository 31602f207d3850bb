/*
 * Returns the :type of its first argument, the rule, and ignores the other three arguments.
 */
using clojure.lang;

public class RuleTypeAccessor : AFunction
{
    internal static Keyword TypeKeyword;

    static RuleTypeAccessor() {
        TypeKeyword = RT.keyword(null, "type");
    }

    public RuleTypeAccessor()
    {
    }

    public override object invoke(object rule, object acc, object context, object position) {
        // Calling a keyword looks it up in the map, so a rule without :type gives nil.
        return ((IFn)TypeKeyword).invoke(rule);
    }

    public override bool HasArity(int arity){
        if ((arity != 4)) {
            return false;
        }
        return true;
    }
}
