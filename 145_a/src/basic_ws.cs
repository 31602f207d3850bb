/*
 * These small functions pull their dependencies out of argument maps and read a key-value store
 * that is called as a function. WsConnectionFactory takes :db-kv from its inputs and wraps it in a
 * WsConnectionLookup. That lookup reads the :sync-conn :basic-ws entry each time it is called.
 * WsSubscriptionsGetter calls the current-connection function, and if there is a connection it
 * reads that connection's subscription events from the store. DbKvExtractor and WsConnAndDbKv
 * accept either keyword-argument seqs or maps and return their dependencies as vectors.
 */
using clojure.lang;

public class WsConnectionLookup : AFunction {

    internal static readonly Keyword SyncConnKey = Keyword.intern(null, "sync-conn");

    internal static readonly Keyword BasicWsKey = Keyword.intern(null, "basic-ws");

    /// <summary>
    /// Source must be set before invoke and must be callable with two keys. WsConnectionFactory
    /// sets it to the :db-kv store.
    /// </summary>
    internal object Source;

    public override object invoke() {
        // The store is read on each call, so every call sees its current contents and not a value
        // captured at creation.
        return ((IFn)Source).invoke(SyncConnKey, BasicWsKey);
    }

    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

public class WsConnectionFactory : AFunction {

    internal static readonly Keyword DbKvKey = Keyword.intern(null, "db-kv");

    internal static readonly Keyword SyncConnKey = Keyword.intern(null, "sync-conn");

    internal static readonly Keyword BasicWsKey = Keyword.intern(null, "basic-ws");

    public IFn invokeTyped(object inputs, object extra) {
        object dbKv = RT.get(inputs, DbKvKey);
        WsConnectionLookup lookup = new WsConnectionLookup();
        // Only the store reference is captured; the second factory argument is unused.
        lookup.Source = dbKv;
        return lookup;
    }

    public override object invoke(object inputs, object extra) {
        return invokeTyped(inputs, extra);
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

public class DbKvExtractor : AFunction {

    internal static readonly Keyword DbKvKey = Keyword.intern(null, "db-kv");

    internal static readonly Var SeqPredVar = RT.var("clojure.core", "seq?");

    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");

    public APersistentVector invokeTyped(object args) {
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(args);
        // A seq of keyword arguments becomes a map; anything else is read as a map directly.
        object argMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(args)) : args;
        object dbKv = RT.get(argMap, DbKvKey);
        // The result is a one-element vector holding the store, or holding null if :db-kv is
        // absent.
        return (APersistentVector)RT.vector(dbKv);
    }

    public override object invoke(object args) {
        return invokeTyped(args);
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

public class WsSubscriptionsGetter : AFunction {

    internal static readonly Keyword DbKvKey = Keyword.intern(null, "db-kv");

    internal static readonly Keyword CurrWsConnKey = Keyword.intern(null, "f-curr-ws-conn");

    internal static readonly Keyword EventsKey = Keyword.intern(null, "events");

    internal static readonly Keyword WsSubscriptionKey = Keyword.intern(null, "ws-subscription");

    public override object invoke(object inputs, object extra) {
        object currWsConn = RT.get(inputs, CurrWsConnKey);
        object dbKv = RT.get(inputs, DbKvKey);
        object conn = ((IFn)currWsConn).invoke();
        // A null or false connection returns null instead of an empty set. This lets callers tell
        // no connection apart from a connection that has no subscriptions.
        if (!(conn is bool ? (bool)conn : conn != null)) {
            return null;
        }
        object subscriptions = ((IFn)dbKv).invoke(WsSubscriptionKey, EventsKey, conn);
        // A missing or false entry in the store becomes an empty set, so callers always get a
        // collection.
        return (subscriptions is bool ? (bool)subscriptions : subscriptions != null) ? subscriptions : PersistentHashSet.EMPTY;
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

public class WsConnAndDbKv : AFunction {

    internal static readonly Keyword DbKvKey = Keyword.intern(null, "db-kv");

    internal static readonly Keyword CurrWsConnKey = Keyword.intern(null, "f-curr-ws-conn");

    internal static readonly Var SeqPredVar = RT.var("clojure.core", "seq?");

    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");

    public APersistentVector invokeTyped(object args) {
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(args);
        object argMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(args)) : args;
        object currWsConn = RT.get(argMap, CurrWsConnKey);
        object dbKv = RT.get(argMap, DbKvKey);
        // The vector order is connection function first, then store.
        return (APersistentVector)RT.vector(currWsConn, dbKv);
    }

    public override object invoke(object args) {
        return invokeTyped(args);
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
