/// <summary>
/// coll? check; an empty collection passes.
/// </summary>
public class PlayersCollectionCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var Coll;
    static PlayersCollectionCheck() {
        Coll = clojure.lang.RT.var("clojure.core", "coll?");
    }
    public PlayersCollectionCheck() {
    }
    public override object invoke(object value) {
        // getRawRoot reads the var's root and ignores any thread-local binding of coll?; the
        // boolean result is returned boxed as an object for the spec machinery to test.
        return ((clojure.lang.IFn)Coll.getRawRoot()).invoke(value);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
