/// <summary>
/// coll? check; an empty collection passes.
/// </summary>
public class CollectionCheckB : clojure.lang.AFunction {
    internal static clojure.lang.Var Coll;
    static CollectionCheckB() {
        Coll = clojure.lang.RT.var("clojure.core", "coll?");
    }
    public CollectionCheckB() {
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
