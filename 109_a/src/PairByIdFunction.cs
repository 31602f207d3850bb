/*
 * Swaps a [key value] entry into [(:id value) key], so the pair is keyed by the value's :id.
 * Example: [:a {:id 7}] becomes [7 :a]. A value without :id gives nil as the first element.
 */
using clojure.lang;

public class PairByIdFunction : AFunction {
    internal static Keyword IdKey;
    internal static Var NthVar;
    static PairByIdFunction() {
        IdKey = Keyword.intern((string)null, "id");
        NthVar = RT.var("clojure.core", "nth");
    }
    public PairByIdFunction() {
    }
    public APersistentVector invokeTyped(object entry) {
        object key = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object value = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        return (APersistentVector)RT.vector(IdKey.invoke(value), key);
    }
    public override object invoke(object entry) {
        return invokeTyped(entry);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
