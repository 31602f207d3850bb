/// <summary>
/// One-argument predicate that reports, through contains?, whether the value has the unqualified
/// :rules key. A key mapped to nil still counts as present.
/// </summary>
public class RulesKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Var Contains;
    static RulesKeyCheck() {
        RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public RulesKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, RulesKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
