/// <summary>
/// One-argument predicate that forwards the value to clojure.core/map? and returns its answer
/// unchanged, reading the var root on every call.
/// </summary>
public class MapCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var IsMap;
    static MapCheck() {
        IsMap = clojure.lang.RT.var("clojure.core", "map?");
    }
    public MapCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)IsMap.getRawRoot()).invoke(value);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
