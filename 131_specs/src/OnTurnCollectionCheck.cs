/// <summary>
/// Same coll? test as the other collection checks.
/// </summary>
public class OnTurnCollectionCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var Coll;
    static OnTurnCollectionCheck() {
        Coll = clojure.lang.RT.var("clojure.core", "coll?");
    }
    public OnTurnCollectionCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Coll.getRawRoot()).invoke(value);
    }
    /// <summary>
    /// Only arity one is reported, which matches the single invoke override; calling the object
    /// with any other count reaches AFunction's default invoke, which throws an arity exception.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
