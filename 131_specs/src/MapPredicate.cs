/// <summary>
/// One-argument map test that hands the value to clojure.core/map?, held in a static var, and
/// returns that result as is.
/// </summary>
public class MapPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Var MapPred;
    static MapPredicate() {
        MapPred = clojure.lang.RT.var("clojure.core", "map?");
    }
    public MapPredicate() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)MapPred.getRawRoot()).invoke(value);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
