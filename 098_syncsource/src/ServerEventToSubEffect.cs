/*
 * Builds the subscribe effect for one server event via build-subscribe-effect. If the event
 * carries a truthy :event/sub-id, it is wrapped as [{:sub-id id}] under :subscribe. Otherwise that
 * missing, null or false value is passed through under :subscribe. DataEventHandler calls this
 * through the server-event->sub-effect var with the event's :data as the second argument.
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
public class ServerEventToSubEffect : AFunction
{



#pragma warning disable 436
    /// <summary>
    /// A namespaced key that is read from the input; the plain :sub-id key is the one written into
    /// the output.
    /// </summary>
    internal readonly static Keyword EventSubIdQualifiedKey = Keyword.intern("event", "sub-id");
    internal readonly static Keyword SubIdKey = Keyword.intern(null, "sub-id");
    internal readonly static Keyword SubscribeKey = Keyword.intern(null, "subscribe");
    internal readonly static Var SeqVar = RT.var("clojure.core", "seq");
    internal readonly static Var BuildSubscribeEffectVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-subscribe-effect");
    internal readonly static Var IsSeqVar = RT.var("clojure.core", "seq?");
#pragma warning restore 436

    public override Object invoke(Object ctx, Object serverEvent) {

        object eventArg = (object)serverEvent;

        object isSeq = 
            ((IFn)IsSeqVar.getRawRoot()).invoke(
                eventArg);

        // A seq? input is rebuilt as a hash map first; any other value is used as it is.
        object eventMap = 
            (isSeq is bool ?
                ((bool)isSeq) :
                (isSeq != null)) ? 
            PersistentHashMap.create(
                (ISeq)((IFn)SeqVar.getRawRoot()).invoke(
                    (ISeq)eventArg)) : 
            eventArg;

        object subId = 
            RT.get(
                eventMap,
                (object)EventSubIdQualifiedKey);

        // For example, {:event/sub-id 7} gives [{:sub-id 7}], while an input without the key gives
        // null.
        object subscriptions = 
            (subId is bool ?
                ((bool)subId) :
                (subId != null)) ?
            (object)(APersistentVector)RT.vector(
                new object[] { 
                    (APersistentMap)RT.mapUniqueKeys(SubIdKey, subId) }) :
            subId;

        // build-subscribe-effect is called in every case, so it receives {:subscribe nil} when
        // there is no sub-id.
        return ((IFn)BuildSubscribeEffectVar.getRawRoot()).invoke(
            ctx,
            (APersistentMap)RT.mapUniqueKeys(
                SubscribeKey,
                subscriptions));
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
