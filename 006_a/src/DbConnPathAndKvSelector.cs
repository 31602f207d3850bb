/*
 * Turns a single argument into a map and returns the vector [f-req->db-conn-path db-kv]. A missing
 * key leaves nil in its slot.
 */
using clojure.lang;

public class DbConnPathAndKvSelector : AFunction
{
    static DbConnPathAndKvSelector()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        FReqToDbConnPathKey = Keyword.intern(null, "f-req->db-conn-path");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    internal static Keyword DbKvKey, FReqToDbConnPathKey;
    internal static Var SeqPredicateVar, SeqVar;
    public APersistentVector invokeTyped(object args)
    {
        // The result is tested by Clojure truthiness on the next line, where only nil and false
        // count as false.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        // A seq of alternating keys and values, such as (:db-kv kv :f-req->db-conn-path f),
        // becomes the hash map {:db-kv kv, :f-req->db-conn-path f}. Any other value is used as the
        // map unchanged.
        object map = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args);
        object toConnPath = RT.get(map, FReqToDbConnPathKey);
        object dbKv = RT.get(map, DbKvKey);
        return (APersistentVector)RT.vector(toConnPath, dbKv);
    }
    public override object invoke(object args)
    {
        return invokeTyped(args);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }
}
