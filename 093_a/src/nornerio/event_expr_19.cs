/*
 * Builds and drives a small in-process event system on the Clojure runtime; its state is kept in a
 * Clojure map rather than in an object. CreateEventSystem returns that map: an agent, an atom of
 * registered apps keyed by register key, a clock function, and register, unregister and publish
 * functions with the agent bound as their first argument. StreamAppStarter validates an app config
 * against the spec for its app type and stores the app under its register key in the atom.
 * UnregisterFunction calls that entry's unregister function and then removes the entry.
 * TopicSubscriber builds per-app state from the system and config, registers a topic consumer, and
 * returns the state. The remaining classes publish through the system map or the agent, watch the
 * agent, and query app state.
 */
using System;
using clojure.lang;

/// <summary>
/// Builds one app's state from a system map and a config, and registers a consumer for the config's
/// input topics under the app's register key.
/// </summary>
public class TopicSubscriber : AFunction {
    /// <summary>
    /// Keywords and vars are interned once in the static constructor. Each call reads a var's root
    /// again, so redefining a var's root takes effect at once, but thread-local bindings are
    /// ignored.
    /// </summary>
    internal static Keyword StartLineKey;
    internal static Keyword UnregisterKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword NowKey;
    internal static Keyword NowFKey;
    internal static Keyword ContextFnKey;
    internal static Keyword ConfigKey;
    internal static Keyword QueryStateKey;
    internal static Keyword PublishRecordKey;
    internal static Keyword NotifyHandlerKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ExHandlerKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword RegisterKey;
    internal static Keyword InputTopicsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword AppKey;
    internal static Keyword UnregisterFnKey;
    internal static Keyword PublishKey;
    internal static Var RegisterKeyVar;
    internal static Var SystemStateVar;
    internal static Var IsSeqVar;
    internal static Var ConsumeTopicVar;
    internal static Var SeqVar;
    internal static Var MkRecordHandlerVar;
    internal static Var MergeVar;
    
    static TopicSubscriber() {
        StartLineKey = Keyword.intern(null, "start-line");
        UnregisterKey = Keyword.intern(null, "unregister");
        SourceSpanKey = Keyword.intern(null, "source-span");
        NowKey = Keyword.intern(null, "now");
        NowFKey = Keyword.intern(null, "now-f");
        ContextFnKey = Keyword.intern(null, "context-fn");
        ConfigKey = Keyword.intern(null, "config");
        QueryStateKey = Keyword.intern(null, "query-state");
        PublishRecordKey = Keyword.intern(null, "publish-record");
        NotifyHandlerKey = Keyword.intern(null, "notify-handler");
        EndColumnKey = Keyword.intern(null, "end-column");
        ExHandlerKey = Keyword.intern(null, "ex-handler");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        RegisterKey = Keyword.intern(null, "register");
        InputTopicsKey = Keyword.intern(null, "input-topics");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        AppKey = Keyword.intern(null, "app-key");
        UnregisterFnKey = Keyword.intern(null, "unregister-fn");
        PublishKey = Keyword.intern(null, "publish");
        RegisterKeyVar = RT.var("nornerio.event", "register-key");
        SystemStateVar = RT.var("nornerio.event.state", "system");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ConsumeTopicVar = RT.var("nornerio.event", "consume-topic");
        SeqVar = RT.var("clojure.core", "seq");
        MkRecordHandlerVar = RT.var("nornerio.event", "mk-record-handler");
        MergeVar = RT.var("clojure.core", "merge");
    }
    
    public TopicSubscriber() {
    }
    
    /// <summary>
    /// Either argument may be a map or a seq of alternating keys and values, as with keyword
    /// arguments. A seq such as (:publish f :now-f g) becomes a hash map; anything else is used as
    /// it stands.
    /// </summary>
    public override object invoke(object system, object config) {
        // A result counts as true unless it is null or Boolean false, the same truthiness Clojure
        // uses. The same test appears throughout these classes.
        var systemIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(system);
        var systemMap = ((systemIsSeq is bool) ? (bool)systemIsSeq : (systemIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)system)) : system;
        var register = RT.get(systemMap, RegisterKey);
        var unregister = RT.get(systemMap, UnregisterKey);
        var publish = RT.get(systemMap, PublishKey);
        var nowF = RT.get(systemMap, NowFKey);
        var exHandler = RT.get(systemMap, ExHandlerKey);
        var queryState = RT.get(systemMap, QueryStateKey);
        var notifyHandler = RT.get(systemMap, NotifyHandlerKey);
        var configIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(config);
        var opts = ((configIsSeq is bool) ? (bool)configIsSeq : (configIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)config)) : config;
        var inputTopics = RT.get(opts, InputTopicsKey);
        // The register key computed from the config is used for two things: the :app-key entry in
        // the state and the key passed to register. Both therefore name the same app.
        var appKey = ((IFn)RegisterKeyVar.getRawRoot()).invoke(opts);
        var merge = (IFn)MergeVar.getRawRoot();
        var baseState = ((IFn)SystemStateVar.getRawRoot()).invoke(opts);
        // The Subscription stores the system's unregister function and the app key, and it is
        // stored in the state under :unregister-fn. UnregisterFunction later fetches a stream's
        // :unregister-fn entry and invokes it with no arguments.
        var subscription = new Subscription();
        subscription.unregister = unregister;
        subscription.subscriptionToken = appKey;
        // The snapshot holds the system's now-f as its clock and is stored under :context-fn. The
        // line and column map attached to it is source-position metadata only.
        var snapshot = new NowSnapshot();
        snapshot.clock = nowF;
        var contextFn = ((IObj)snapshot).withMeta((IPersistentMap)RT.mapUniqueKeys(
            new object[] {
                LineKey,
                74,
                ColumnKey,
                38,
                SourceSpanKey,
                RT.mapUniqueKeys(
                    new object[] {
                        StartLineKey,
                        74,
                        StartColumnKey,
                        38,
                        EndLineKey,
                        74,
                        EndColumnKey,
                        59
                    }
                )
            }
        ));
        // merge lets later maps win, so these eight entries replace any entries with the same keys
        // in the base state. If the base state is nil, merge returns this literal map alone.
        var state = merge.invoke(baseState, RT.mapUniqueKeys(
            new object[] {
                ConfigKey,
                opts,
                AppKey,
                appKey,
                UnregisterFnKey,
                subscription,
                ContextFnKey,
                contextFn,
                ExHandlerKey,
                exHandler,
                QueryStateKey,
                queryState,
                NotifyHandlerKey,
                notifyHandler,
                PublishRecordKey,
                publish
            }
        ));
        // The record handler is built from the complete state before anything is registered. The
        // register function is then called with the app key and the consumer built from the
        // handler and the input topics. The same state is returned to the caller.
        var recordHandler = ((IFn)MkRecordHandlerVar.getRawRoot()).invoke(state);
        ((IFn)register).invoke(appKey, ((IFn)ConsumeTopicVar.getRawRoot()).invoke(recordHandler, inputTopics));
        return state;
    }
    
    /// <summary>
    /// Only the two-argument call is supported. Every other arity reports false.
    /// </summary>
    public override bool HasArity(int __p__)
    {
        if (__p__ == 2)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Returns the current UTC time as whole milliseconds since the Unix epoch, both as a primitive
/// long and boxed through invoke.
/// </summary>
public class UnixTimeMillis : AFunction, Magic.Function<long> {
    internal static Var SubtractVar;
    
    static UnixTimeMillis() {
        SubtractVar = RT.var("clojure.core", "-");
    }
    
    public UnixTimeMillis() {
    }
    
    public long invokeTyped() {
        // DateTime ticks are 100-nanosecond units, so dividing the tick difference by 10,000 gives
        // milliseconds. For example, 1.5 seconds after the epoch is 15,000,000 ticks, which gives
        // 1500. Numbers.quotient truncates, so the sub-millisecond part is dropped.
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        long epochTicks = epoch.Ticks;
        return Numbers.quotient(DateTime.UtcNow.Ticks - epochTicks, 10000L);
    }
    
    public override object invoke() {
        return invokeTyped();
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 0)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Adapts a single-argument handler to the four-argument callback that add-watch invokes: watch
/// key, reference, old value and new value. The handler field must be set before the watch fires.
/// </summary>
public class WatchHandler : AFunction {
    internal object handler;
    
    public WatchHandler() {
    }
    
    public override object invoke(object key, object watched, object oldState, object newEvent)
    {
        // Only the new value is passed on. The key, the reference and the old value are dropped,
        // so the handler never sees what was replaced.
        return ((IFn)handler).invoke(newEvent);
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 4)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Attaches a watch to a reference, such as the system's agent, so that the handler is called with
/// each new value the reference takes on.
/// </summary>
public class AddWatchFunction : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var AddWatchVar;
    
    static AddWatchFunction() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        AddWatchVar = RT.var("clojure.core", "add-watch");
    }
    
    public AddWatchFunction() {
    }
    
    /// <summary>
    /// Passing an existing key replaces that key's earlier watch, because add-watch keeps one watch
    /// per key. RemoveWatchFunction removes it by the same key.
    /// </summary>
    public override object invoke(object agent, object key, object handler)
    {
        var addWatch = (IFn)AddWatchVar.getRawRoot();
        var watchHandler = new WatchHandler();
        watchHandler.handler = handler;
        // The metadata map is source-position information attached to the adapter. It does not
        // affect how the watch is called.
        return addWatch.invoke(agent, key, ((IObj)watchHandler).withMeta((IPersistentMap)RT.mapUniqueKeys(
                new object[] {
                    LineKey,
                    94,
                    ColumnKey,
                    34,
                    SourceSpanKey,
                    RT.mapUniqueKeys(
                        new object[] {
                            StartLineKey,
                            94,
                            StartColumnKey,
                            34,
                            EndLineKey,
                            94,
                            EndColumnKey,
                            67
                        }
                    )
                }
            )));
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 3)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Removes the watch stored under the given key from the reference. The key must match the one used
/// with AddWatchFunction.
/// </summary>
public class RemoveWatchFunction : AFunction {
    internal static Var RemoveWatchVar;
    
    static RemoveWatchFunction() {
        RemoveWatchVar = RT.var("clojure.core", "remove-watch");
    }
    
    public RemoveWatchFunction() {
    }
    
    public override object invoke(object agent, object key)
    {
        return ((IFn)RemoveWatchVar.getRawRoot()).invoke(agent, key);
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 2)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Publishes by setting an agent's value to a map of the topic and the record.
/// </summary>
public class AgentPublisher : AFunction {
    internal static Keyword TopicKey;
    internal static Keyword RecordKey;
    internal static Var ConstantlyVar;
    internal static Var SendVar;
    
    static AgentPublisher() {
        TopicKey = Keyword.intern(null, "topic");
        RecordKey = Keyword.intern(null, "record");
        ConstantlyVar = RT.var("clojure.core", "constantly");
        SendVar = RT.var("clojure.core", "send");
    }
    
    public AgentPublisher() {
    }
    
    public override object invoke(object agent, object topic, object record)
    {
        // send queues the action and returns at once. Because the action comes from constantly, it
        // ignores the agent's previous value and replaces it with the new topic and record map, so
        // watchers see each record as a new value. Actions sent to one agent from one thread run
        // in order.
        return ((IFn)SendVar.getRawRoot()).invoke(agent, ((IFn)ConstantlyVar.getRawRoot()).invoke(RT.mapUniqueKeys(
                    new object[] {
                        TopicKey,
                        topic,
                        RecordKey,
                        record
                    }
                )));
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 3)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Answers a state query for a URI over the entries that are registered at the moment of the call.
/// </summary>
public class QueryTopicState : AFunction {
    internal static Var QueryStateVar;
    internal static Var ValsVar;
    internal static Var DerefVar;
    internal object events;
    
    static QueryTopicState() {
        QueryStateVar = RT.var("nornerio.event", "query-state");
        ValsVar = RT.var("clojure.core", "vals");
        DerefVar = RT.var("clojure.core", "deref");
    }
    
    public QueryTopicState() {
    }
    
    public override object invoke(object uri)
    {
        // The events atom is read once per query, and only its values, the registered app entries,
        // are passed with the URI. An empty registry yields nil from vals.
        return ((IFn)QueryStateVar.getRawRoot()).invoke(((IFn)ValsVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(events)), uri);
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 1)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Creates a fresh system map with no apps registered.
/// </summary>
public class CreateEventSystem : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword UnregisterKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword NowFKey;
    internal static Keyword QueryStateKey;
    internal static Keyword EventsKey;
    internal static Keyword EndColumnKey;
    internal static Keyword AgentKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword RegisterKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PublishKey;
    internal static Var AgentVar;
    internal static Var QueryStateVar;
    internal static Var NowVar;
    internal static Var ValsVar;
    internal static Var PartialVar;
    internal static Var AtomVar;
    internal static Var PublishVar;
    internal static Var DerefVar;
    internal static Var RegisterVar;
    internal static Var UnregisterVar;
    
    static CreateEventSystem() {
        StartLineKey = Keyword.intern(null, "start-line");
        UnregisterKey = Keyword.intern(null, "unregister");
        SourceSpanKey = Keyword.intern(null, "source-span");
        NowFKey = Keyword.intern(null, "now-f");
        QueryStateKey = Keyword.intern(null, "query-state");
        EventsKey = Keyword.intern(null, "events");
        EndColumnKey = Keyword.intern(null, "end-column");
        AgentKey = Keyword.intern(null, "agent");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        RegisterKey = Keyword.intern(null, "register");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        PublishKey = Keyword.intern(null, "publish");
        AgentVar = RT.var("clojure.core", "agent");
        QueryStateVar = RT.var("nornerio.event", "query-state");
        NowVar = RT.var("nornerio.event", "now");
        ValsVar = RT.var("clojure.core", "vals");
        PartialVar = RT.var("clojure.core", "partial");
        AtomVar = RT.var("clojure.core", "atom");
        PublishVar = RT.var("nornerio.event", "publish");
        DerefVar = RT.var("clojure.core", "deref");
        RegisterVar = RT.var("nornerio.event", "register");
        UnregisterVar = RT.var("nornerio.event", "unregister");
    }
    
    public CreateEventSystem() {
    }
    
    public APersistentMap invokeTyped()
    {
        // The agent starts out holding nil, and the events atom starts out holding an empty map.
        // Both are shared by everything this map hands out, so two systems never share either one.
        var agent = ((IFn)AgentVar.getRawRoot()).invoke(null);
        var events = ((IFn)AtomVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY);
        var partial = (IFn)PartialVar.getRawRoot();
        // Fourteen slots hold seven key and value pairs. mapUniqueKeys requires the keys to be
        // distinct, and the seven here are.
        var entries = new object[14];
        entries[0] = AgentKey;
        entries[1] = agent;
        entries[2] = EventsKey;
        entries[3] = events;
        entries[4] = NowFKey;
        entries[5] = NowVar.getRawRoot();
        entries[6] = RegisterKey;
        // partial fixes the agent as the first argument. A caller of :register supplies only the
        // remaining arguments, as TopicSubscriber does with the app key and the consumer.
        entries[7] = ((IFn)PartialVar.getRawRoot()).invoke(RegisterVar.getRawRoot(), agent);
        entries[8] = UnregisterKey;
        entries[9] = ((IFn)PartialVar.getRawRoot()).invoke(UnregisterVar.getRawRoot(), agent);
        entries[10] = PublishKey;
        entries[11] = ((IFn)PartialVar.getRawRoot()).invoke(PublishVar.getRawRoot(), agent);
        entries[12] = QueryStateKey;
        // The query closure is given the same atom stored under :events, so apps added or removed
        // through that atom are visible to later queries.
        var queryState = new QueryTopicState();
        queryState.events = events;
        entries[13] = ((IObj)queryState).withMeta((IPersistentMap)RT.mapUniqueKeys(
            new object[] {
                LineKey,
                118,
                ColumnKey,
                20,
                SourceSpanKey,
                RT.mapUniqueKeys(
                    new object[] {
                        StartLineKey,
                        118,
                        StartColumnKey,
                        20,
                        EndLineKey,
                        118,
                        EndColumnKey,
                        62
                    }
                )
            }
        ));
        // Seven pairs fall under the size at which Clojure switches to a hash map, so an array map
        // is built. Either kind is an APersistentMap, so the cast holds.
        return (APersistentMap)RT.mapUniqueKeys(entries);
    }
    
    public override object invoke()
    {
        return invokeTyped();
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 0)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Publishes a record on a topic through the system's :publish function, then returns the system
/// map so that calls can be chained.
/// </summary>
public class PublishFunction : AFunction {
    internal static Keyword PublishKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    
    static PublishFunction() {
        PublishKey = Keyword.intern(null, "publish");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    public PublishFunction() {
    }
    
    public override object invoke(object system, object topic, object record)
    {
        var systemIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(system);
        var systemMap = ((systemIsSeq is bool) ? (bool)systemIsSeq : (systemIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)system)) : system;
        // If the system map has no :publish entry, the lookup yields null and the call below
        // fails.
        var publish = RT.get(systemMap, PublishKey);
        ((IFn)publish).invoke(topic, record);
        // The normalized map is returned. A seq passed in comes back as a hash map, not as the
        // original seq.
        return systemMap;
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 3)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Validates an app config and registers the app produced by stream-app in the system's events
/// atom, keyed by the config's register key.
/// </summary>
public class StreamAppStarter : AFunction {
    internal static Keyword ConfigKey;
    internal static Keyword EventsKey;
    internal static Keyword AppTypeKey;
    internal static Keyword ExplainStrKey;
    internal static Keyword ErrorKey;
    internal static Keyword BadConfigKey;
    internal static Var ExplainStrVar;
    internal static Var RegisterKeyVar;
    internal static Var IsValidVar;
    internal static Var SwapVar;
    internal static Var AnyVar;
    internal static Var SpecVar;
    internal static Var IsSeqVar;
    internal static Var ExInfoVar;
    internal static Var StreamAppVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    
    static StreamAppStarter() {
        ConfigKey = Keyword.intern(null, "config");
        EventsKey = Keyword.intern(null, "events");
        AppTypeKey = Keyword.intern(null, "app-type");
        ExplainStrKey = Keyword.intern(null, "explain-str");
        ErrorKey = Keyword.intern(null, "error");
        BadConfigKey = Keyword.intern(null, "bad-config");
        ExplainStrVar = RT.var("clojure.spec.alpha", "explain-str");
        RegisterKeyVar = RT.var("nornerio.event", "register-key");
        IsValidVar = RT.var("clojure.spec.alpha", "valid?");
        SwapVar = RT.var("clojure.core", "swap!");
        AnyVar = RT.var("clojure.core", "any?");
        SpecVar = RT.var("nornerio.event.processor", "spec");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        StreamAppVar = RT.var("nornerio.event", "stream-app");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    public StreamAppStarter() {
    }
    
    public override object invoke(object system, object configArg)
    {
        var systemIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(system);
        var systemMap = ((systemIsSeq is bool) ? (bool)systemIsSeq : (systemIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)system)) : system;
        var events = RT.get(systemMap, EventsKey);
        var configIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(configArg);
        var config = ((configIsSeq is bool) ? (bool)configIsSeq : (configIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)configArg)) : configArg;
        var appType = RT.get(config, AppTypeKey);
        // The spec is looked up by the config's :app-type. When no spec is found, the lookup gives
        // null or false, and any? is used instead, so every config passes validation.
        var engineSpec = ((IFn)SpecVar.getRawRoot()).invoke(appType);
        var pred = ((engineSpec is bool) ? (bool)engineSpec : (engineSpec != null)) ? engineSpec : AnyVar.getRawRoot();
        var valid = ((IFn)IsValidVar.getRawRoot()).invoke(pred, config);
        if (!((valid is bool) ? (bool)valid : (valid != null)))
        {
            // The exception data carries :error :bad-config, the config that failed, and the
            // spec's explanation text, so callers can tell this failure from other failures.
            throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("bad config", RT.mapUniqueKeys(
                    new object[] {
                        ErrorKey,
                        BadConfigKey,
                        ConfigKey,
                        config,
                        ExplainStrKey,
                        ((IFn)ExplainStrVar.getRawRoot()).invoke(pred, config)
                    }
                ));
        }
        ((IFn)SwapVar.getRawRoot()).invoke(events, AssocVar.getRawRoot(), ((IFn)RegisterKeyVar.getRawRoot()).invoke(config), ((IFn)StreamAppVar.getRawRoot()).invoke(systemMap, config));
        return systemMap;
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 2)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Stops and removes the app registered under a config's register key. When no app is registered
/// under that key, nothing changes.
/// </summary>
public class UnregisterFunction : AFunction {
    internal static Keyword EventsKey;
    internal static Keyword UnregisterFnKey;
    internal static Var RegisterKeyVar;
    internal static Var SwapVar;
    internal static Var IsSeqVar;
    internal static Var DissocVar;
    internal static Var DerefVar;
    internal static Var SeqVar;
    
    static UnregisterFunction() {
        EventsKey = Keyword.intern(null, "events");
        UnregisterFnKey = Keyword.intern(null, "unregister-fn");
        RegisterKeyVar = RT.var("nornerio.event", "register-key");
        SwapVar = RT.var("clojure.core", "swap!");
        IsSeqVar = RT.var("clojure.core", "seq?");
        DissocVar = RT.var("clojure.core", "dissoc");
        DerefVar = RT.var("clojure.core", "deref");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    public UnregisterFunction() {
    }
    
    public override object invoke(object system, object config)
    {
        var systemIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(system);
        var systemMap = ((systemIsSeq is bool) ? (bool)systemIsSeq : (systemIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)system)) : system;
        var events = RT.get(systemMap, EventsKey);
        var key = ((IFn)RegisterKeyVar.getRawRoot()).invoke(config);
        // The entry is read from the current value of the atom. A null or false result skips both
        // the stop and the removal.
        var eventStream = RT.get(((IFn)DerefVar.getRawRoot()).invoke(events), key);
        if ((eventStream is bool) ? (bool)eventStream : (eventStream != null))
        {
            ((IFn)((IFn)UnregisterFnKey).invoke(eventStream)).invoke();
            ((IFn)SwapVar.getRawRoot()).invoke(events, DissocVar.getRawRoot(), key);
        }

        // The system map is returned whether or not an app was found.
        return systemMap;
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 2)
        {
            return true;
        }
    
        return false;
    }
}
/// <summary>
/// Forwards a URI to the system's :query-state function and returns that function's answer
/// unchanged.
/// </summary>
public class QueryStateFunction : AFunction {
    internal static Keyword QueryStateKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    
    static QueryStateFunction() {
        QueryStateKey = Keyword.intern(null, "query-state");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    
    public QueryStateFunction() {
    }
    
    public override object invoke(object system, object uri)
    {
        var systemIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(system);
        // The same normalization as the other entry points applies, so the system can be passed as
        // a map or as a key and value seq.
        var systemMap = ((systemIsSeq is bool) ? (bool)systemIsSeq : (systemIsSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)system)) : system;
        var queryState = RT.get(systemMap, QueryStateKey);
        return ((IFn)queryState).invoke(uri);
    }
    
    public override bool HasArity(int __p__)
    {
        if (__p__ == 2)
        {
            return true;
        }
    
        return false;
    }
}

namespace nornerio
{
public static class event_expr_19 {
    public static void eval() {
    }
}
}
