/*
 * A two-argument function that turns a server event into an effect map. It reads :data from the
 * event and records that data as a :new-server-event entry under :events. It then merges this map
 * with whatever server-event->sub-effect builds from ctx and the same data. The event may be a map
 * or a seq of alternating keys and values; a seq is first turned into a hash map.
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
public class DataEventHandler : AFunction
{



#pragma warning disable 436
    /// <summary>
    /// The vars are looked up once, but getRawRoot reads the root at each call, so a later
    /// rebinding of server-event-&gt;sub-effect or merge takes effect here.
    /// </summary>
    internal readonly static Keyword EventIdKey = Keyword.intern(null, "event-id");
    internal readonly static Keyword EventsKey = Keyword.intern(null, "events");
    internal readonly static Keyword NewServerEventKey = Keyword.intern(null, "new-server-event");
    internal readonly static Keyword RawEventKey = Keyword.intern(null, "raw-event");
    internal readonly static Keyword DataKey = Keyword.intern(null, "data");
    internal readonly static Var MergeVar = RT.var("clojure.core", "merge");
    internal readonly static Var ServerEventToSubEffectVar = RT.var("nornerio.data-sync.sync-source.basic-ws.handle-event", "server-event->sub-effect");
    internal readonly static Var SeqVar = RT.var("clojure.core", "seq");
    internal readonly static Var IsSeqVar = RT.var("clojure.core", "seq?");
#pragma warning restore 436

    public override Object invoke(object ctx, object serverEvent) {

        object eventArg = serverEvent;

        // A seq such as (:type :x :data 1) becomes {:type :x, :data 1}, so RT.get can look up
        // keys. Any other value, including null, is used as it is, and RT.get on null yields null.
        object isSeq = 
            ((IFn)IsSeqVar.getRawRoot()).invoke(
                eventArg);

        // The seq? result is read with Clojure truthiness: a bool by its value, anything else as
        // true unless it is null.
        object eventMap = 
            (isSeq is bool ?
                ((bool)isSeq) :
                (isSeq != null)) ? 
            PersistentHashMap.create(
                (ISeq)((IFn)SeqVar.getRawRoot()).invoke(
                    (ISeq)eventArg)) : 
            eventArg;

        object data = 
            RT.get(
                eventMap,
                (object)DataKey);

        // :raw-event holds only the event's :data, not the whole event.
        APersistentMap newServerEvent = 
            (APersistentMap)RT.mapUniqueKeys(
                EventIdKey, 
                NewServerEventKey, 
                RawEventKey, 
                data);

        // merge lets later maps win, so an :events key returned by server-event->sub-effect
        // replaces this one. A null result leaves just the :events map.
        return ((IFn)MergeVar.getRawRoot()).invoke(
            (APersistentMap)RT.mapUniqueKeys(
                EventsKey,
                (APersistentVector)RT.vector(
                    new object[] { 
                        newServerEvent })),
            ((IFn)ServerEventToSubEffectVar.getRawRoot()).invoke(
                ctx,
                data));
    }

    /// <summary>
    /// Only arity 2 is reported, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity) {

        if(arity != 2) {
            return false;
        }

        return true;
    }
}
