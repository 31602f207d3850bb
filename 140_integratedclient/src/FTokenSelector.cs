/*
 * Pulls the :f-token entry out of a single argument and returns it in a one-element vector, nil in
 * the slot when absent. It follows the same steps as the :db-kv selector, so both wrapped getters
 * receive their input in the same shape.
 */
using clojure.lang;
public class FTokenSelector : AFunction {
    internal static Keyword FTokenKey;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    static FTokenSelector() {
        FTokenKey = Keyword.intern(null, "f-token");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public FTokenSelector() {
    }
    public override APersistentVector invokeTyped(object arg) {
        object args = arg;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        // The branch uses seq? rather than map?, so a list of alternating keys and values such as
        // (:f-token t) is rebuilt into a hash map before lookup.
        object argMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
        object fToken = RT.get(argMap, FTokenKey);
        return (APersistentVector)(object)RT.vector(fToken);
    }
    public override object invoke(object arg) {
        return invokeTyped(arg);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
