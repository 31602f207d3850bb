/// <summary>
/// Turns a timer spec into a transaction map that stores the timer. invokeTyped first makes the
/// spec a map. When no time is given, it sets :time to the delay plus the clock read through the
/// now var. When no id is given, it sets :timer-id from the context's :f-new-timer-id function. It
/// then returns {:db-tx [[:db/assoc-in [:timers time-type timer-id] timer]]}. Keywords and vars are
/// set up once by the static constructor and shared by every instance. Var roots are read on each
/// call, so rebinding now or + applies at once. timer_expr_1.eval binds new-timer to an instance.
/// </summary>
public class NewTimerFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TimerIdKey;
    internal static clojure.lang.Keyword TimeKey;
    internal static clojure.lang.Keyword TimersKey;
    internal static clojure.lang.Keyword NewTimerIdKey;
    internal static clojure.lang.Keyword DbAssocInKey;
    internal static clojure.lang.Keyword TimeTypeKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Keyword DelayKey;
    internal static clojure.lang.Keyword GameTimeKey;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var NowVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    /// <summary>
    /// Runs once, before the type is first used. RT.var interns any var not defined yet, so now
    /// need not exist at this point, but it must be bound before the first timer is built.
    /// </summary>
    static NewTimerFunction() {
        TimerIdKey = clojure.lang.Keyword.intern((string)null, "timer-id");
        TimeKey = clojure.lang.Keyword.intern((string)null, "time");
        TimersKey = clojure.lang.Keyword.intern((string)null, "timers");
        // This keyword is called on ctx, not on the timer, and the value it finds is invoked with
        // no arguments. ctx must therefore hold a zero-argument id function whenever a timer lacks
        // an id.
        NewTimerIdKey = clojure.lang.Keyword.intern((string)null, "f-new-timer-id");
        // This is the only namespaced keyword here, so it must be written :db/assoc-in wherever
        // the transaction is read.
        DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        TimeTypeKey = clojure.lang.Keyword.intern((string)null, "time-type");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        DelayKey = clojure.lang.Keyword.intern((string)null, "delay");
        GameTimeKey = clojure.lang.Keyword.intern((string)null, "game-time");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
        NowVar = clojure.lang.RT.@var("nornerio.perform.timer", "now");
        PlusVar = clojure.lang.RT.@var("clojure.core", "+");
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }
    public NewTimerFunction() {
    }
    /// <summary>
    /// Builds the database change that stores one timer under timers, then time type, then timer
    /// id.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object ctx, object timerArg) {
        // Keyword arguments passed as a seq are turned into a map first, so both call forms are
        // handled.
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(timerArg);
        // A seq such as (:time 10 :timer-id :t) becomes {:time 10 :timer-id :t}, and a seq of odd
        // length throws for the missing value. A map or nil passes through unchanged, and with nil
        // every lookup below returns nil.
        object timer = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(timerArg)) : timerArg;
        object time = clojure.lang.RT.@get(timer, TimeKey);
        object delay = clojure.lang.RT.@get(timer, DelayKey);
        // The time type defaults to game time when the timer does not give one.
        object timeType = clojure.lang.RT.@get(timer, TimeTypeKey, GameTimeKey);
        object timerId = clojure.lang.RT.@get(timer, TimerIdKey);
        // An explicit time wins over delay. With no time, delay is added to the current clock; for
        // example, delay 5 at game time 100 stores time 105. A missing delay then makes the
        // addition fail.
        object timedTimer = clojure.lang.Util.identical(time, null) ? ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(timer, TimeKey, ((clojure.lang.IFn)PlusVar.getRawRoot()).invoke(delay, ((clojure.lang.IFn)NowVar.getRawRoot()).invoke(ctx, timeType))) : timer;
        // A timer id already given is kept as it is, so storing a timer again with the same id
        // replaces the old entry.
        object identifiedTimer = clojure.lang.Util.identical(timerId, null) ? ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(timedTimer, TimerIdKey, ((clojure.lang.IFn)NewTimerIdKey.invoke(ctx)).invoke()) : timedTimer;
        // The id in the path is read back from identifiedTimer, so a generated id appears both in
        // the path and in the stored map. For example, time-type :game-time and id 7 give [:db-tx
        // [[:db/assoc-in [:timers :game-time 7] timer]]]. A :time-type key that is present with
        // nil is not defaulted, because the default covers only a missing key, so nil goes to now
        // and into the path.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{DbTxKey, clojure.lang.RT.vector(new object[]{clojure.lang.RT.vector(new object[]{DbAssocInKey, clojure.lang.RT.vector(new object[]{TimersKey, timeType, TimerIdKey.invoke(identifiedTimer)}), identifiedTimer})})});
    }
    /// <summary>
    /// This is the untyped two-argument entry that Clojure calls. It forwards to invokeTyped.
    /// </summary>
    public override object invoke(object ctx, object timerArg) {
        return invokeTyped(ctx, timerArg);
    }
    /// <summary>
    /// Reports only arity 2, matching the single invoke override. Calls with other arities reach
    /// AFunction's defaults, which throw an arity error.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
namespace nornerio.perform {
    public static class timer_expr_1 {
        public static void eval() {
            // The arglists show an :or default of :game-time for time-type, the same default that
            // invokeTyped applies. No :doc key is set.
            clojure.lang.Var newTimerVar = clojure.lang.RT.@var("nornerio.perform.timer", "new-timer");
            newTimerVar.bindRoot(new NewTimerFunction());
            newTimerVar.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "ctx"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "time"), clojure.lang.Symbol.intern((string)null, "delay"), clojure.lang.Symbol.intern((string)null, "time-type"), clojure.lang.Symbol.intern((string)null, "timer-id")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "timer"), clojure.lang.Keyword.intern((string)null, "or"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Symbol.intern((string)null, "time-type"), clojure.lang.Keyword.intern((string)null, "game-time")})})})}), clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 12, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 18, clojure.lang.Keyword.intern((string)null, "end-column"), 76}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 12, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform/timer.clj"}));
        }
    }
}
