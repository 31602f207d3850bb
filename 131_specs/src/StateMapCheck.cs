/// <summary>
/// map? test used for the game state map.
/// </summary>
public class StateMapCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var IsMap;
    static StateMapCheck() {
        IsMap = clojure.lang.RT.var("clojure.core", "map?");
    }
    public StateMapCheck() {
    }
    /// <summary>
    /// Returns clojure.core/map? of the value unchanged. The var root set by the static constructor
    /// is read on every call, so a redefined map? is picked up.
    /// </summary>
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
