/*
 * Turns one card into an [id card] vector. A card in seq form is first converted to a hash map, so
 * it comes back as a map.
 */
using clojure.lang;

public class KeyByIdFunction : AFunction {
    internal static Keyword IdKey;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    static KeyByIdFunction() {
        IdKey = Keyword.intern((string)null, "id");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public KeyByIdFunction() {
    }
    public APersistentVector invokeTyped(object card) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(card);
        object cardMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(card)) : card;
        object id = RT.get(cardMap, IdKey);
        // A card without :id gets nil as its key.
        return (APersistentVector)RT.vector(id, cardMap);
    }
    public override object invoke(object card) {
        return invokeTyped(card);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
