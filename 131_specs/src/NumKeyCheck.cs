/// <summary>
/// One-argument predicate returning contains? of the value and the unqualified :num keyword. Only
/// the key's presence is tested, not what it maps to.
/// </summary>
public class NumKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Var Contains;
    static NumKeyCheck() {
        NumKey = clojure.lang.Keyword.intern((string)null, "num");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public NumKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, NumKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
