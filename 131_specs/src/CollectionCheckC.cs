/// <summary>
/// coll? check; empty collections pass.
/// </summary>
public class CollectionCheckC : clojure.lang.AFunction {
    internal static clojure.lang.Var Coll;
    static CollectionCheckC() {
        Coll = clojure.lang.RT.var("clojure.core", "coll?");
    }
    public CollectionCheckC() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Coll.getRawRoot()).invoke(value);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
