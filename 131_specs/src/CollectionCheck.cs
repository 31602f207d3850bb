/// <summary>
/// One-argument predicate that passes its value to clojure.core/coll? and returns that result as
/// is. The var is looked up once, and its root is read on each call.
/// </summary>
public class CollectionCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var IsColl;
    static CollectionCheck() {
        IsColl = clojure.lang.RT.var("clojure.core", "coll?");
    }
    public CollectionCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)IsColl.getRawRoot()).invoke(value);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
