/*
 * Handles a subscribe server event and returns its effects. It takes :db-kv and :f-sub-patch from
 * ctx, and :subscribe and :data from the event. It reads the stored value for the subscription
 * path and passes it with the new data to f-sub-patch. The patched result is both written back
 * with :db/assoc-in and emitted as a :new-server-event. invoke only forwards to invokeTyped.
 */
using System;
using System.Reflection.Emit;
using System.Dynamic;
using Runtime = clojure.lang.Runtime;
using RT = clojure.lang.RT;
using Symbol = clojure.lang.Symbol;
using Var = clojure.lang.Var;
using AFn = clojure.lang.AFn;
using IFn = clojure.lang.IFn;
using IObj = clojure.lang.IObj;
using ISeq = clojure.lang.ISeq;
using Obj = clojure.lang.Obj;
using Util = clojure.lang.Util;
using APersistentMap = clojure.lang.APersistentMap;
using APersistentSet = clojure.lang.APersistentSet;
using APersistentVector = clojure.lang.APersistentVector;
using IPersistentMap = clojure.lang.IPersistentMap;
using Keyword = clojure.lang.Keyword;
using PersistentVector = clojure.lang.PersistentVector;
using LazilyPersistentVector = clojure.lang.LazilyPersistentVector;
using Reflector = clojure.lang.Reflector;
using AFunction = clojure.lang.AFunction;
using PersistentHashMap = clojure.lang.PersistentHashMap;
public class SubscribeHandler : AFunction
{



#pragma warning disable 436
    internal readonly static Keyword DbKvKey = Keyword.intern(null, "db-kv");
    internal readonly static Keyword EventIdKey = Keyword.intern(null, "event-id");
    internal readonly static Keyword EventsKey = Keyword.intern(null, "events");
    internal readonly static Keyword NewServerEventKey = Keyword.intern(null, "new-server-event");
    internal readonly static Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
    internal readonly static Keyword RawEventKey = Keyword.intern(null, "raw-event");
    internal readonly static Keyword WsSubscriptionKey = Keyword.intern(null, "ws-subscription");
    internal readonly static Keyword DbTxKey = Keyword.intern(null, "db-tx");
    internal readonly static Keyword SubscribeKey = Keyword.intern(null, "subscribe");
    internal readonly static Keyword FSubPatchKey = Keyword.intern(null, "f-sub-patch");
    internal readonly static Keyword DataKey = Keyword.intern(null, "data");
    internal readonly static Var ApplyVar = RT.var("clojure.core", "apply");
    internal readonly static Var SeqVar = RT.var("clojure.core", "seq");
    internal readonly static Var IsSeqVar = RT.var("clojure.core", "seq?");
#pragma warning restore 436

    /// <summary>
    /// ctx must hold functions under :db-kv and :f-sub-patch. If either is missing, the call at 722
    /// or 727 fails instead of returning a map.
    /// </summary>
    public APersistentMap invokeTyped(Object ctx, Object serverEvent) {

        object ctxArg = ctx;

        object ctxIsSeq = 
            ((IFn)IsSeqVar.getRawRoot()).invoke(
                ctxArg);

        // ctx and the event are each normalized separately: a seq? value becomes a hash map, and
        // anything else is used as it is.
        object ctxMap = 
            (ctxIsSeq is bool ?
                ((bool)ctxIsSeq) :
                (ctxIsSeq != null)) ? 
            PersistentHashMap.create(
                (ISeq)((IFn)SeqVar.getRawRoot()).invoke(
                    (ISeq)ctxArg)) : 
            ctxArg;

        object db_kv = 
            RT.get(
                ctxMap,
                (object)DbKvKey);

        object sub_fn = 
            RT.get(
                ctxMap,
                (object)FSubPatchKey);

        object eventArg = serverEvent;

        object eventIsSeq = 
            ((IFn)IsSeqVar.getRawRoot()).invoke(
                eventArg);

        object eventMap = 
            (eventIsSeq is bool ?
                ((bool)eventIsSeq) :
                (eventIsSeq != null)) ? 
            PersistentHashMap.create(
                (ISeq)((IFn)SeqVar.getRawRoot()).invoke(
                    (ISeq)eventArg)) : 
            eventArg;

        object subscribe = 
            RT.get(
                eventMap,
                (object)SubscribeKey);

        object data = 
            RT.get(
                eventMap,
                (object)DataKey);

        // The same path is used to read the stored value and to write the patched one. For
        // example, :subscribe :orders gives [:ws-subscription :data :orders].
        APersistentVector path = 
            (APersistentVector)RT.vector(
                new object[] { 
                    WsSubscriptionKey, 
                    DataKey, 
                    subscribe });

        // apply spreads the path as separate arguments, so db-kv is called as (db-kv
        // :ws-subscription :data :orders), not with a vector.
        object tx = 
            ((IFn)ApplyVar.getRawRoot()).invoke(
                db_kv,
                path);

        // The cast to IFn requires f-sub-patch to be a function. It receives the stored value
        // first and the event's :data second.
        object server_db = 
            ((IFn)sub_fn).invoke(
                tx,
                data);

        // Both effects carry the same patched value. :db-tx holds one step [:db/assoc-in path
        // value], and :events holds one entry with that value under :raw-event.
        return (APersistentMap)RT.mapUniqueKeys(
            DbTxKey, 
            (APersistentVector)RT.vector(
                new object[] { 
                    (APersistentVector)RT.vector(
                        new object[] { 
                            DbAssocInKey, 
                            path, 
                            server_db }) }), 
            EventsKey,
            (APersistentVector)RT.vector(
                new object[] { 
                    (APersistentMap)RT.mapUniqueKeys(
                        EventIdKey, 
                        NewServerEventKey, 
                        RawEventKey, 
                        server_db) }));
    }

    /// <summary>
    /// Returns invokeTyped's map unchanged; the typed method exists so callers that know the type
    /// can skip the cast.
    /// </summary>
    public override Object invoke(Object ctx, Object serverEvent) {
        return (object)this.invokeTyped(
            ctx,
            serverEvent);
    }

    /// <summary>
    /// Reports arity 2 only.
    /// </summary>
    public override bool HasArity(int arity) {

        if(arity != 2) {
            return false;
        }

        return true;
    }
}
