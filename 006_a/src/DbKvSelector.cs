/*
 * Reads :db-kv from a single argument and returns it wrapped as [db-kv]. A seq argument of
 * alternating keys and values is first turned into a hash map, and any other value is used as the
 * map unchanged. If :db-kv is absent, the result is [nil].
 */
using clojure.lang;

public class DbKvSelector : AFunction
{
    static DbKvSelector()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    internal static Keyword DbKvKey;
    internal static Var SeqPredicateVar, SeqVar;
    public APersistentVector invokeTyped(object args)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        object map = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args);
        object dbKv = RT.get(map, DbKvKey);
        return (APersistentVector)RT.vector(dbKv);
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
