/// <summary>
/// Collects every timer whose due time has passed and turns them into one result map, bound to
/// nornerio.perform.timer/trigger-timer. TriggerTimerFunction maps ExpiredTimers over the :timers
/// map, one [time-type timers] entry per kind. ExpiredTimers asks now for that kind's time and
/// keeps timers with :time at or before it (TimeNotAfter). It then sorts them by :time
/// (TimeLessThan) and turns each into a removal transaction plus its events
/// (HyperlinkEventsTransform). The per-timer maps are flattened and merged key by key with concat,
/// keys whose merged value is empty are dropped (SecondElementNotEmpty), and the helpers get their
/// context through fields set right after construction.
/// </summary>
public class SecondElementNotEmpty : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var NotEmptyVar;
    static SecondElementNotEmpty() {
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
        NotEmptyVar = clojure.lang.RT.@var("clojure.core", "not-empty");
    }
    public SecondElementNotEmpty() {
    }
    /// <summary>
    /// The entry is a pair [key value]; nth with a nil default gives nil for a shorter entry.
    /// not-empty returns the value itself when it has elements and nil for nil or an empty
    /// collection, so as a filter predicate this keeps only entries with content.
    /// </summary>
    public override object invoke(object entry) {
        object value = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        return ((clojure.lang.IFn)NotEmptyVar.getRawRoot()).invoke(value);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Turns one due timer into a result map: a :db-tx with a single assoc-in that sets [:timers
/// TimerKey timer-id] to nil, plus the timer's :events and :hyperlink copied unchanged.
/// </summary>
public class HyperlinkEventsTransform : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TimerIdKey;
    internal static clojure.lang.Keyword EventsKey;
    internal static clojure.lang.Keyword TimersKey;
    internal static clojure.lang.Keyword DbAssocInKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var SeqVar;
    /// <summary>
    /// Time kind of the group this timer came from; ExpiredTimers sets it before use, and it forms
    /// the middle of the assoc-in path.
    /// </summary>
    internal object TimerKey;
    static HyperlinkEventsTransform() {
        TimerIdKey = clojure.lang.Keyword.intern((string)null, "timer-id");
        EventsKey = clojure.lang.Keyword.intern((string)null, "events");
        TimersKey = clojure.lang.Keyword.intern((string)null, "timers");
        DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        HyperlinkKey = clojure.lang.Keyword.intern((string)null, "hyperlink");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
    public HyperlinkEventsTransform() {
    }
    public clojure.lang.APersistentMap invokeTyped(object timerArg) {
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(timerArg);
        // A seq argument is read as alternating keys and values and turned into a hash map; a map
        // is used as given.
        object timer = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(timerArg)) : timerArg;
        object timerId = clojure.lang.RT.@get(timer, TimerIdKey);
        object events = clojure.lang.RT.@get(timer, EventsKey);
        object hyperlink = clojure.lang.RT.@get(timer, HyperlinkKey);
        // Example: with TimerKey :real-time and timer {:timer-id :t1 :events [e1]}, the result is
        // {:db-tx [[:db/assoc-in [:timers :real-time :t1] nil]], :events [e1], :hyperlink nil}. A
        // missing key yields nil for that value.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{DbTxKey, clojure.lang.RT.vector(new object[]{clojure.lang.RT.vector(new object[]{DbAssocInKey, clojure.lang.RT.vector(new object[]{TimersKey, TimerKey, timerId}), null})}), EventsKey, events, HyperlinkKey, hyperlink});
    }
    public override object invoke(object timerArg) {
        return invokeTyped(timerArg);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Comparator that lets sort order timers by ascending :time. Clojure turns the boolean into an
/// ordering: true means left sorts first, and when neither direction is true the two count as
/// equal.
/// </summary>
public class TimeLessThan : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TimeKey;
    internal static clojure.lang.Var LessThanVar;
    static TimeLessThan() {
        TimeKey = clojure.lang.Keyword.intern((string)null, "time");
        LessThanVar = clojure.lang.RT.@var("clojure.core", "<");
    }
    public TimeLessThan() {
    }
    /// <summary>
    /// &lt; throws on a nil :time, which cannot happen here because TimeNotAfter has already
    /// removed timers with no time.
    /// </summary>
    public override object invoke(object left, object right) {
        return ((clojure.lang.IFn)LessThanVar.getRawRoot()).invoke(TimeKey.invoke(left), TimeKey.invoke(right));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
/// <summary>
/// Filter predicate that keeps timers due at or before the time field.
/// </summary>
public class TimeNotAfter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TimeKey;
    /// <summary>
    /// Current time for the group being filtered, set by ExpiredTimers before filter runs.
    /// </summary>
    internal object time;
    static TimeNotAfter() {
        TimeKey = clojure.lang.Keyword.intern((string)null, "time");
    }
    public TimeNotAfter() {
    }
    public override object invoke(object timer) {
        object timerTime = TimeKey.invoke(timer);
        object result;
        // A timer with nil or false :time is not due; returning nil drops it from the filter.
        if (!(timerTime is bool ? (bool)timerTime : timerTime != null)) {
            result = null;
        } else {
            // A timer is due when its time is at or before now: with time 100, a timer at 100 is
            // kept and one at 101 is not.
            result = clojure.lang.Numbers.lte(timerTime, time) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
        return result;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Finds the due timers of one time kind and maps each to its result map. The ctx field must be set
/// before invoke, because now reads the clock functions from it.
/// </summary>
public class ExpiredTimers : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword TimerIdKey;
    internal static clojure.lang.Keyword EventsKey;
    internal static clojure.lang.Keyword TimeKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword TimersKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword DbAssocInKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var NowVar;
    internal static clojure.lang.Var SortVar;
    internal static clojure.lang.Var SeqVar;
    internal object ctx;
    static ExpiredTimers() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        TimerIdKey = clojure.lang.Keyword.intern((string)null, "timer-id");
        EventsKey = clojure.lang.Keyword.intern((string)null, "events");
        TimeKey = clojure.lang.Keyword.intern((string)null, "time");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        TimersKey = clojure.lang.Keyword.intern((string)null, "timers");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        HyperlinkKey = clojure.lang.Keyword.intern((string)null, "hyperlink");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        LessThanVar = clojure.lang.RT.@var("clojure.core", "<");
        ValsVar = clojure.lang.RT.@var("clojure.core", "vals");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        NowVar = clojure.lang.RT.@var("nornerio.perform.timer", "now");
        SortVar = clojure.lang.RT.@var("clojure.core", "sort");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
    public ExpiredTimers() {
    }
    /// <summary>
    /// The entry is [time-type timers-by-id], one entry of the context's :timers map.
    /// </summary>
    public override object invoke(object entry) {
        object timeType = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object timers = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        // now is read once per kind, before the lazy filter, so all timers of the group are
        // compared with the same instant.
        object now = ((clojure.lang.IFn)NowVar.getRawRoot()).invoke(ctx, timeType);
        object result;
        // An unknown time kind gives nil from now, and the whole group then yields nil, so its
        // timers stay untouched.
        if (!(now is bool ? (bool)now : now != null)) {
            result = null;
        } else {
            clojure.lang.IFn map = (clojure.lang.IFn)MapVar.getRawRoot();
            HyperlinkEventsTransform transform = new HyperlinkEventsTransform();
            // The group's kind goes into each removal path, for example [:timers :game-time id].
            transform.TimerKey = timeType;
            clojure.lang.IObj transformWithMeta = ((clojure.lang.IObj)transform).withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 28, ColumnKey, 28, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 28, StartColumnKey, 28, EndLineKey, 31, EndColumnKey, 52})}));
            clojure.lang.IFn sort = (clojure.lang.IFn)SortVar.getRawRoot();
            TimeLessThan comparator = new TimeLessThan();
            clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
            TimeNotAfter isDue = new TimeNotAfter();
            isDue.time = now;
            // Order matters: filter runs first, so sort sees only timers that have a time, and map
            // runs last. Example: now 10 with timers a at 5, b at 3 and c at 12 gives the result
            // maps for b, then a. The sequence is lazy and is realized only when its consumer
            // walks it.
            result = map.invoke(transformWithMeta, sort.invoke(comparator, filter.invoke(isDue, ((clojure.lang.IFn)ValsVar.getRawRoot()).invoke(timers))));
        }
        return result;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Entry point bound to trigger-timer. It takes the context and a second argument it never reads,
/// and returns one merged map of all due timers' transactions and events.
/// </summary>
public class TriggerTimerFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword TimerIdKey;
    internal static clojure.lang.Keyword EventsKey;
    internal static clojure.lang.Keyword TimeKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword TimersKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword DbAssocInKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var ValsVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var NotEmptyVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var NowVar;
    internal static clojure.lang.Var SortVar;
    internal static clojure.lang.Var IntoVar;
    internal static clojure.lang.Var MergeWithVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var FlattenVar;
    static TriggerTimerFunction() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        TimerIdKey = clojure.lang.Keyword.intern((string)null, "timer-id");
        EventsKey = clojure.lang.Keyword.intern((string)null, "events");
        TimeKey = clojure.lang.Keyword.intern((string)null, "time");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        TimersKey = clojure.lang.Keyword.intern((string)null, "timers");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        HyperlinkKey = clojure.lang.Keyword.intern((string)null, "hyperlink");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        LessThanVar = clojure.lang.RT.@var("clojure.core", "<");
        ValsVar = clojure.lang.RT.@var("clojure.core", "vals");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        NotEmptyVar = clojure.lang.RT.@var("clojure.core", "not-empty");
        ApplyVar = clojure.lang.RT.@var("clojure.core", "apply");
        NowVar = clojure.lang.RT.@var("nornerio.perform.timer", "now");
        SortVar = clojure.lang.RT.@var("clojure.core", "sort");
        IntoVar = clojure.lang.RT.@var("clojure.core", "into");
        MergeWithVar = clojure.lang.RT.@var("clojure.core", "merge-with");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        FlattenVar = clojure.lang.RT.@var("clojure.core", "flatten");
    }
    public TriggerTimerFunction() {
    }
    public override object invoke(object ctxArg, object ignored) {
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(ctxArg);
        // Same normalization as in HyperlinkEventsTransform: a seq context becomes a hash map
        // before :timers is looked up.
        object ctx = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(ctxArg)) : ctxArg;
        // Expected shape: a map from time kind to a map of timer id to timer, for example
        // {:real-time {:t1 {:timer-id :t1 :time 5 :events [e1]}}}.
        object timers = clojure.lang.RT.@get(ctx, TimersKey);
        clojure.lang.IFn into = (clojure.lang.IFn)IntoVar.getRawRoot();
        clojure.lang.PersistentArrayMap emptyMap = clojure.lang.PersistentArrayMap.EMPTY;
        clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
        // Applied after the merge to drop keys whose merged value is nil or empty, such as
        // :hyperlink when no due timer had one.
        clojure.lang.IObj notEmpty = ((clojure.lang.IObj)new SecondElementNotEmpty()).withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 34, ColumnKey, 17, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 34, StartColumnKey, 17, EndLineKey, 34, EndColumnKey, 42})}));
        clojure.lang.IFn apply = (clojure.lang.IFn)ApplyVar.getRawRoot();
        object mergeWith = MergeWithVar.getRawRoot();
        object concat = ConcatVar.getRawRoot();
        clojure.lang.IFn flatten = (clojure.lang.IFn)FlattenVar.getRawRoot();
        clojure.lang.IFn map = (clojure.lang.IFn)MapVar.getRawRoot();
        ExpiredTimers expired = new ExpiredTimers();
        // Every group shares this context, so each kind reads its clock from the same map.
        expired.ctx = ctx;
        clojure.lang.IObj expiredWithMeta = ((clojure.lang.IObj)expired).withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 23, ColumnKey, 14, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 23, StartColumnKey, 14, EndLineKey, 31, EndColumnKey, 56})}));
        // Read from the inside out: map gives one lazy seq of result maps per kind, and flatten
        // joins them into a single seq of maps (maps are not sequential, so they stay whole).
        // merge-with concat then joins values under the same key, followed by the empty-value
        // filter and into {}. Example: due timers a and b under :real-time give {:db-tx
        // ([:db/assoc-in [:timers :real-time :a] nil] [:db/assoc-in [:timers :real-time :b] nil]),
        // :events (e1 e2)}. With nothing due, the merge gives nil and the result is {}.
        return into.invoke(emptyMap, filter.invoke(notEmpty, apply.invoke(mergeWith, concat, flatten.invoke(map.invoke(expiredWithMeta, timers)))));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
namespace nornerio.perform {
    public static class timer_expr_2 {
        public static void eval() {
            clojure.lang.Var triggerTimerVar = clojure.lang.RT.@var("nornerio.perform.timer", "trigger-timer");
            // Binds trigger-timer to a fresh TriggerTimerFunction; its arglists metadata records
            // the destructured context [{:keys [timers] :as ctx} _].
            triggerTimerVar.bindRoot(new TriggerTimerFunction());
            triggerTimerVar.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{clojure.lang.RT.vector(new object[]{clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "timers")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "ctx")}), clojure.lang.Symbol.intern((string)null, "_")})}), clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 20, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 35, clojure.lang.Keyword.intern((string)null, "end-column"), 19}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 20, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform/timer.clj"}));
        }
    }
}
