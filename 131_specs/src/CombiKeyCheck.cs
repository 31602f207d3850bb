/// <summary>
/// One-argument predicate that reports whether the value holds the unqualified :combi key, using
/// clojure.core/contains?. A key mapped to nil still counts as present.
/// </summary>
public class CombiKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CombiKey;
    internal static clojure.lang.Var Contains;
    static CombiKeyCheck() {
        CombiKey = clojure.lang.Keyword.intern((string)null, "combi");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public CombiKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, CombiKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
