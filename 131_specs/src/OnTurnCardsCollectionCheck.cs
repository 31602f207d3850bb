/// <summary>
/// coll? check; empty collections pass.
/// </summary>
public class OnTurnCardsCollectionCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var Coll;
    static OnTurnCardsCollectionCheck() {
        // The var is looked up once, when the type is first used, but invoke still calls
        // getRawRoot each time, so a later rebinding of coll?'s root is seen.
        Coll = clojure.lang.RT.var("clojure.core", "coll?");
    }
    public OnTurnCardsCollectionCheck() {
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
