/// <summary>
/// One-argument predicate returning contains? of the value and the unqualified :id keyword. Both
/// are held in statics that are initialised once, and nil input gives false.
/// </summary>
public class IdKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword IdKey;
    internal static clojure.lang.Var Contains;
    static IdKeyCheck() {
        IdKey = clojure.lang.Keyword.intern((string)null, "id");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public IdKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, IdKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
