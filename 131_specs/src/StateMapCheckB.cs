/// <summary>
/// One-argument predicate that returns clojure.core/map? of its value unchanged, using a var
/// interned once and read from its root on each call.
/// </summary>
public class StateMapCheckB : clojure.lang.AFunction {
    internal static clojure.lang.Var IsMap;
    static StateMapCheckB() {
        IsMap = clojure.lang.RT.var("clojure.core", "map?");
    }
    public StateMapCheckB() {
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
