/// <summary>
/// Sets up a Clojure namespace and supplies the handlers that show a queue length while the user
/// waits in a global queue. The setup refers clojure.core, requires fnk from zalnotia.fun-map, and
/// records the namespace in *loaded-libs*. Event handlers take a context and an event, either as a
/// map or as a seq of key/value pairs. They return effect maps with two parts: a :db-tx vector of
/// [:db/assoc key value] writes to :design/global-queue-length, and an :events vector that starts
/// or stops the :timer-id/update-queue-length timer. The start-timer event nests an
/// :event-id/fake-queue-update event that carries the next length under the same :fake-queue-length
/// key the handler reads. Other functions pull :db-kv from their input to read the stored length,
/// or pass an event on to a wrapped handler only when its effect type is :queue-succ.
/// </summary>
public class FunMapRequirer : clojure.lang.AFunction {
    /// <summary>
    /// Resolved once per type load; invoke reads each var's current root with getRawRoot, so a
    /// later redefinition of the core function is picked up.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    
    static FunMapRequirer() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    
    /// <summary>
    /// Refers clojure.core into the current namespace, then requires zalnotia.fun-map with only
    /// fnk referred, and returns the result of require.
    /// </summary>
    public override object invoke() {
        // Opens a new, empty binding frame; the pop in finally closes it even if refer or require
        // throws, so pushes and pops stay paired.
        clojure.lang.Var.pushThreadBindings(((clojure.lang.Associative)(clojure.lang.PersistentArrayMap.EMPTY)));
        try {
            ((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            return ((clojure.lang.IFn)(RequireVar.getRawRoot())).invoke(((clojure.lang.APersistentVector)(clojure.lang.RT.vector(
            new object[] {
                    clojure.lang.Symbol.intern(null, "zalnotia.fun-map"),
                    clojure.lang.Keyword.intern(null, "refer"),
                    ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(
                    new object[] {
                            clojure.lang.Symbol.intern(null, "fnk")})))}))));
        }
        finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    
    /// <summary>
    /// Accepts only arity zero, matching the single invoke overload; each function class here
    /// reports exactly the arity of its own invoke.
    /// </summary>
    public override bool HasArity(int arity) {
        if ((arity == 0)) {
            return true;
        }
        return false;
    }
}

public class TransactionFunctions : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    
    static TransactionFunctions() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    
    /// <summary>
    /// Adds the queue-length namespace to *loaded-libs*; run inside a transaction, as commute needs.
    /// </summary>
    public override object invoke() {
        // Dereferencing the *loaded-libs* var yields the ref it holds, and commute updates that
        // ref with conj, so adding a symbol that is already present leaves the set unchanged.
        return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.queue-length"));
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 0)) {
            return true;
        }
        return false;
    }
}

public class QueueEventHandler : clojure.lang.AFunction {
    /// <summary>
    /// Keyword.intern returns one instance per name, so :design/global-queue-length here is the
    /// same object that QueueLengthPredicate writes and GlobalQueueLengthLookup reads.
    /// </summary>
    internal static clojure.lang.Keyword EventIdKey;
    internal static clojure.lang.Keyword GlobalQueueLengthKey;
    internal static clojure.lang.Keyword TimerIdKey;
    internal static clojure.lang.Keyword EventsKey;
    internal static clojure.lang.Keyword TimeKey;
    internal static clojure.lang.Keyword StartTimerKey;
    internal static clojure.lang.Keyword StopTimerKey;
    internal static clojure.lang.Keyword SyncResultKey;
    internal static clojure.lang.Keyword DbAssocKey;
    internal static clojure.lang.Keyword FakeQueueLengthKey;
    internal static clojure.lang.Keyword FRandKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Keyword FRealTimeKey;
    internal static clojure.lang.Keyword UpdateQueueLengthKey;
    internal static clojure.lang.Keyword InGlobalQueueKey;
    internal static clojure.lang.Keyword FakeQueueUpdateKey;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var SeqVar;
    
    static QueueEventHandler() {
        EventIdKey = clojure.lang.Keyword.intern(null, "event-id");
        GlobalQueueLengthKey = clojure.lang.Keyword.intern("design", "global-queue-length");
        TimerIdKey = clojure.lang.Keyword.intern(null, "timer-id");
        EventsKey = clojure.lang.Keyword.intern(null, "events");
        TimeKey = clojure.lang.Keyword.intern(null, "time");
        StartTimerKey = clojure.lang.Keyword.intern("event-id", "start-timer");
        StopTimerKey = clojure.lang.Keyword.intern("event-id", "stop-timer");
        SyncResultKey = clojure.lang.Keyword.intern(null, "sync-result");
        DbAssocKey = clojure.lang.Keyword.intern("db", "assoc");
        FakeQueueLengthKey = clojure.lang.Keyword.intern(null, "fake-queue-length");
        FRandKey = clojure.lang.Keyword.intern(null, "f-rand");
        DbTxKey = clojure.lang.Keyword.intern(null, "db-tx");
        FRealTimeKey = clojure.lang.Keyword.intern(null, "f-real-time");
        UpdateQueueLengthKey = clojure.lang.Keyword.intern("timer-id", "update-queue-length");
        InGlobalQueueKey = clojure.lang.Keyword.intern("design", "in-global-queue?");
        FakeQueueUpdateKey = clojure.lang.Keyword.intern("event-id", "fake-queue-update");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    
    /// <summary>
    /// While the user is in the global queue (and the queue request did not fail), shows the
    /// event's fake queue length (else the current one) and arms the timer that shows the next one a
    /// second later; out of the queue, stops the timer.
    /// </summary>
    public override object invoke(object context, object @event) {
        // A context passed as a seq of alternating keys and values is rebuilt into a hash map so
        // that RT.get can look keys up; a map passes through unchanged.
        object isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(context);
        object ctx = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(context)))))) : context);
        object fRand = clojure.lang.RT.get(ctx, FRandKey);
        object fRealTime = clojure.lang.RT.get(ctx, FRealTimeKey);
        object inGlobalQueue = clojure.lang.RT.get(ctx, InGlobalQueueKey);
        object globalQueueLength = clojure.lang.RT.get(ctx, GlobalQueueLengthKey);
        object isEventSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(@event);
        // The event gets the same seq-to-map conversion as the context.
        object ev = ((isEventSeq is bool ? (bool)isEventSeq : isEventSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(@event)))))) : @event);
        object syncResult = clojure.lang.RT.get(ev, SyncResultKey);
        object fakeQueueLength = clojure.lang.RT.get(ev, FakeQueueLengthKey);
        // A tick carries no sync-result; only a failed queue request stops here.
        bool queueing = (inGlobalQueue is bool ? (bool)inGlobalQueue : inGlobalQueue != null) && !(syncResult is bool && !(bool)syncResult);
        // The stop effect names the same timer id that the start effect uses, and no :db-tx is
        // returned, so the stored length is left as it was.
        if (!queueing) {
            return clojure.lang.RT.mapUniqueKeys(EventsKey, clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(EventIdKey, StopTimerKey, TimerIdKey, UpdateQueueLengthKey)));
        }
        // Takes the event's fake length first, then the stored length, then 0; for example, the
        // first queue event with nothing stored yields 0.
        object length = (fakeQueueLength != null) ? fakeQueueLength : (globalQueueLength != null ? globalQueueLength : (object)0L);
        // Adds a step of 3 times fRand's value, truncated by the long cast. For values in [0, 1),
        // the step is 0, 1 or 2. With length 10 and fRand returning 0.7, next is 10 + (long)2.1 =
        // 12.
        object next = ((clojure.lang.IFn)(PlusVar.getRawRoot())).invoke(length, (long)(3 * clojure.lang.Numbers.toDouble(((clojure.lang.IFn)fRand).invoke())));
        // The tick time is the current real time plus 1000; for example, 5000 becomes 6000.
        object time = ((clojure.lang.IFn)(PlusVar.getRawRoot())).invoke(((clojure.lang.IFn)fRealTime).invoke(), 1000L);
        // The :db-tx stores the length chosen now, while next travels only inside the nested
        // event, so it is not stored until that event is handled.
        return clojure.lang.RT.mapUniqueKeys(
            DbTxKey, clojure.lang.RT.vector(clojure.lang.RT.vector(DbAssocKey, GlobalQueueLengthKey, length)),
            EventsKey, clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(EventIdKey, StartTimerKey, TimerIdKey, UpdateQueueLengthKey, TimeKey, time, EventsKey, clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(EventIdKey, FakeQueueUpdateKey, FakeQueueLengthKey, next)))));
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 2)) {
            return true;
        }
        return false;
    }
}

public class QueueSuccessFilter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword EventTypeKey;
    internal static clojure.lang.Keyword FromEffectKey;
    internal static clojure.lang.Keyword QueueSuccKey;
    internal static clojure.lang.Var EqualsVar;
    
    /// <summary>
    /// Handler the filter delegates to. invoke casts it to IFn and calls it, so it has to be set
    /// before the first matching event arrives.
    /// </summary>
    internal object next;
    
    static QueueSuccessFilter() {
        EventTypeKey = clojure.lang.Keyword.intern("event", "type");
        FromEffectKey = clojure.lang.Keyword.intern(null, "from-effect");
        QueueSuccKey = clojure.lang.Keyword.intern(null, "queue-succ");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    
    public override object invoke(object context, object @event) {
        // Reads (:event/type (:from-effect event)). A keyword called on a missing key returns nil,
        // so an event without :from-effect compares nil with :queue-succ and fails the test.
        object matches = ((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(QueueSuccKey, ((clojure.lang.IFn)(EventTypeKey)).invoke(((clojure.lang.IFn)(FromEffectKey)).invoke(@event)));
        if ((matches is bool ? (bool)matches : (matches != null))) {
            return ((clojure.lang.IFn)(next)).invoke(context, @event);
        }
        // A non-matching event returns nil, and next is not called.
        return null;
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 2)) {
            return true;
        }
        return false;
    }
}

public partial class SourceSpanMapper : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object> {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EventTypeKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword FromEffectKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword QueueSuccKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var EqualsVar;
    
    static SourceSpanMapper() {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EventTypeKey = clojure.lang.Keyword.intern("event", "type");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        FromEffectKey = clojure.lang.Keyword.intern(null, "from-effect");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        QueueSuccKey = clojure.lang.Keyword.intern(null, "queue-succ");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    
    public override object invoke(object arg) {
        // Forwards the single argument to invokeTyped and returns its result unchanged.
        return this.invokeTyped(arg);
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 1)) {
            return true;
        }
        return false;
    }
}

public class QueueLengthPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Keyword GlobalQueueLengthKey;
    internal static clojure.lang.Keyword DbAssocKey;
    internal static clojure.lang.Keyword FakeQueueLengthKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var SomeNotNullVar;
    internal static clojure.lang.Var GreaterThanVar;
    internal static clojure.lang.Var SeqVar;
    
    static QueueLengthPredicate() {
        GlobalQueueLengthKey = clojure.lang.Keyword.intern("design", "global-queue-length");
        DbAssocKey = clojure.lang.Keyword.intern("db", "assoc");
        FakeQueueLengthKey = clojure.lang.Keyword.intern(null, "fake-queue-length");
        DbTxKey = clojure.lang.Keyword.intern(null, "db-tx");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        SomeNotNullVar = clojure.lang.RT.var("clojure.core", "some?");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    
    /// <summary>
    /// Once the queue has matched, clears the queue length shown, if one is shown.
    /// </summary>
    public override object invoke(object context, object @event) {
        object isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(context);
        // A context passed as a seq is rebuilt into a hash map, as in QueueEventHandler.
        object ctx = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(context)))))) : context);
        object globalQueueLength = clojure.lang.RT.get(ctx, GlobalQueueLengthKey);
        // some? is true for any non-nil value, including 0, so the > check below decides whether
        // to clear.
        object shown = ((clojure.lang.IFn)(SomeNotNullVar.getRawRoot())).invoke(globalQueueLength);
        if ((shown is bool ? (bool)shown : shown != null)) {
            // Only a positive length is cleared: 5 leads to the write below, while 0 or a negative
            // value returns nil with no transaction.
            object positive = ((clojure.lang.IFn)(GreaterThanVar.getRawRoot())).invoke(globalQueueLength, 0L);
            if ((positive is bool ? (bool)positive : positive != null)) {
                // Writes nil as the new length; QueueEventHandler treats a nil stored length like
                // a missing one and falls back to 0.
                return clojure.lang.RT.mapUniqueKeys(DbTxKey, clojure.lang.RT.vector(clojure.lang.RT.vector(DbAssocKey, GlobalQueueLengthKey, null)));
            }
        }
        return null;
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 2)) {
            return true;
        }
        return false;
    }
}

public class GlobalQueueLengthLookup : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DbKvKey;
    internal static clojure.lang.Keyword GlobalQueueLengthKey;
    
    static GlobalQueueLengthLookup() {
        DbKvKey = clojure.lang.Keyword.intern(null, "db-kv");
        GlobalQueueLengthKey = clojure.lang.Keyword.intern("design", "global-queue-length");
    }
    
    public override object invoke(object deps, object arg) {
        // deps must hold a callable under :db-kv. It is called with the key, and its result is
        // returned directly; the second argument is not used.
        object dbKv = clojure.lang.RT.get(deps, DbKvKey);
        return ((clojure.lang.IFn)(dbKv)).invoke(GlobalQueueLengthKey);
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 2)) {
            return true;
        }
        return false;
    }
}

public class DbKvExtractor : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DbKvKey;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var SeqVar;
    
    static DbKvExtractor() {
        DbKvKey = clojure.lang.Keyword.intern(null, "db-kv");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    
    public override clojure.lang.APersistentVector invokeTyped(object arg) {
        object input = arg;
        object isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(input);
        // A seq input is rebuilt into a hash map before the lookup; a map passes through
        // unchanged.
        object map = ((isSeq is bool ? (bool)isSeq : (isSeq != null)) ? clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(input)))))) : input);
        // Wraps the value in a one-element vector: {:db-kv f} gives [f], and a missing key gives
        // [nil].
        object dbKv = clojure.lang.RT.get(map, DbKvKey);
        return ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(
        new object[] {
                dbKv})));
    }
    
    public override object invoke(object arg) {
        // The untyped entry point returns the typed vector as an object.
        return this.invokeTyped(arg);
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 1)) {
            return true;
        }
        return false;
    }
}
