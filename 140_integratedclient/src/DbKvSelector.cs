/*
 * Pulls the :db-kv entry out of a single argument and returns it in a one-element vector, with nil
 * in the slot when the key is missing. The argument may be a map or a seq of alternating keys and
 * values, as keyword-argument calls produce.
 */
using clojure.lang;
public class DbKvSelector : AFunction {
    internal static Keyword DbKvKey;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    static DbKvSelector() {
        DbKvKey = Keyword.intern(null, "db-kv");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public DbKvSelector() {
    }
    public override APersistentVector invokeTyped(object arg) {
        object args = arg;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        // A seq such as (:db-kv x) becomes the map {:db-kv x}; any non-seq input goes to RT.get
        // unchanged.
        object argMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
        object dbKv = RT.get(argMap, DbKvKey);
        return (APersistentVector)(object)RT.vector(dbKv);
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
