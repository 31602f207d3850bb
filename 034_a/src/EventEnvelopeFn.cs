/*
 * Wraps a game operation in an event map with :event/type set to :game-operation, the operation
 * under :operation and the operation's :timestamp copied to the top level. A seq argument is first
 * turned into a hash map from its key and value pairs, and that map, not the original seq, is what
 * gets stored.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class EventEnvelopeFn : AFunction
{
    internal static readonly Keyword EventTypeKey = Keyword.intern("event", "type");
    internal static readonly Keyword OperationKey = Keyword.intern(null, "operation");
    internal static readonly Keyword GameOperationKey = Keyword.intern(null, "game-operation");
    internal static readonly Keyword TimestampKey = Keyword.intern(null, "timestamp");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");

    public override clojure.lang.APersistentMap invokeTyped(object operation)
    {
        object m = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(operation)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(operation)) : operation;
        object timestamp = RT.get(m, TimestampKey);
        return (APersistentMap)RT.mapUniqueKeys(EventTypeKey, GameOperationKey, OperationKey, m, TimestampKey, timestamp);
    }

    public override object invoke(object operation) => invokeTyped(operation);

    public override bool HasArity(int arity) => arity == 1;
}
