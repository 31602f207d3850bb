/// <summary>
/// One-argument predicate returning clojure.core/contains? of the value and the unqualified
/// :types-def keyword. Both are set once in the static constructor, and a nil value gives false.
/// </summary>
public class TypesDefKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TypesDefKey;
    internal static clojure.lang.Var Contains;
    static TypesDefKeyCheck() {
        TypesDefKey = clojure.lang.Keyword.intern((string)null, "types-def");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public TypesDefKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, TypesDefKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
