/*
 * Returns the two-element vector [:sync-conn id], where id is :conn-id when that is truthy and
 * :op-id otherwise. A seq argument of alternating keys and values is first turned into a hash map,
 * and any other value is read as the map directly.
 */
using clojure.lang;

public class SyncConnSelector : AFunction
{
    static SyncConnSelector()
    {
        ConnIdKey = Keyword.intern(null, "conn-id");
        OpIdKey = Keyword.intern(null, "op-id");
        SyncConnKey = Keyword.intern(null, "sync-conn");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    internal static Keyword ConnIdKey, OpIdKey, SyncConnKey;
    internal static Var SeqPredicateVar, SeqVar;
    public APersistentVector invokeTyped(object args)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        object map = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args);
        object connId = RT.get(map, ConnIdKey);
        object opId = RT.get(map, OpIdKey);
        object[] pair = new object[2];
        pair[0] = SyncConnKey;
        object[] target = pair;
        int index = 1;
        object candidate = connId;
        object test = candidate;
        // This applies Clojure's or. {:conn-id 3 :op-id 7} gives [:sync-conn 3]. {:conn-id nil
        // :op-id 7} and {:conn-id false :op-id 7} both give [:sync-conn 7].
        target[index] = ((test is bool ? (bool)test : test != null) ? candidate : opId);
        // The array is passed as the params argument, so the result holds the two elements rather
        // than the array itself.
        return (APersistentVector)RT.vector(pair);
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
