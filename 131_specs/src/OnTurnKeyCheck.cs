/// <summary>
/// One-argument predicate that reports whether the value has the unqualified :on-turn key via
/// contains?. The var root is read per call, and a key mapped to nil still counts.
/// </summary>
public class OnTurnKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OnTurnKey;
    internal static clojure.lang.Var Contains;
    static OnTurnKeyCheck() {
        OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public OnTurnKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, OnTurnKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
