/// <summary>
/// One-argument predicate returning clojure.core/contains? of the value and the unqualified
/// :on-table keyword. Both are set once in the static constructor, and a nil value gives false.
/// </summary>
public class OnTableKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OnTableKey;
    internal static clojure.lang.Var Contains;
    static OnTableKeyCheck() {
        OnTableKey = clojure.lang.Keyword.intern((string)null, "on-table");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public OnTableKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, OnTableKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
