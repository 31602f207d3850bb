/// <summary>
/// One-argument predicate returning contains? of the value and the unqualified :penalty-single?
/// keyword. Only presence is tested, so a key holding false still makes the result true.
/// </summary>
public class PenaltySingleKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PenaltySingleKey;
    internal static clojure.lang.Var Contains;
    static PenaltySingleKeyCheck() {
        PenaltySingleKey = clojure.lang.Keyword.intern((string)null, "penalty-single?");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public PenaltySingleKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, PenaltySingleKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
