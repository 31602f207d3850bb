/// <summary>
/// One-argument predicate returning contains? of the value and the unqualified :suit keyword. Only
/// the key's presence is tested, not what it maps to.
/// </summary>
public class SuitKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Var Contains;
    static SuitKeyCheck() {
        SuitKey = clojure.lang.Keyword.intern((string)null, "suit");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public SuitKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, SuitKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
