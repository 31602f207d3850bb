/*
 * Defines the two-argument function bound to nornerio.perform.timer/cancel-timer. It reads :timers
 * from the state and :timer-id from the timer argument; either argument may be a seq of key/value
 * pairs, which is first turned into a hash map. Each element of timers is mapped through a
 * RemoveTimerTransform carrying that id. The results are flattened and combined with merge-with
 * concat. timer_expr_3.eval binds the var and attaches arglists and source metadata.
 */
using System;
using clojure.lang;

[Serializable]
public class CancelTimer : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword TimerIdKey;
    internal static Keyword EndColumnKey;
    internal static Keyword TimersKey;
    internal static Keyword ColumnKey;
    internal static Keyword DbAssocInKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword DbTxKey;
    internal static Var ContainsVar;
    internal static Var NthVar;
    internal static Var IsSeqVar;
    internal static Var MapVar;
    internal static Var ConcatVar;
    internal static Var ApplyVar;
    internal static Var MergeWithVar;
    internal static Var SeqVar;
    internal static Var FlattenVar;

    /// <summary>
    /// Keywords are interned and vars are looked up once per type. Each var's root is dereferenced
    /// at call time with getRawRoot, so a later rebinding of, say, clojure.core/map takes effect
    /// without rerunning this.
    /// </summary>
    static CancelTimer() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        TimerIdKey = Keyword.intern(null, "timer-id");
        EndColumnKey = Keyword.intern(null, "end-column");
        TimersKey = Keyword.intern(null, "timers");
        ColumnKey = Keyword.intern(null, "column");
        DbAssocInKey = Keyword.intern("db", "assoc-in");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        DbTxKey = Keyword.intern(null, "db-tx");
        ContainsVar = RT.var("clojure.core", "contains?");
        NthVar = RT.var("clojure.core", "nth");
        IsSeqVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        ConcatVar = RT.var("clojure.core", "concat");
        ApplyVar = RT.var("clojure.core", "apply");
        MergeWithVar = RT.var("clojure.core", "merge-with");
        SeqVar = RT.var("clojure.core", "seq");
        FlattenVar = RT.var("clojure.core", "flatten");
    }

    public CancelTimer() {
    }

    public override object invoke(object state, object timer) {
        object stateSource = state;

        object stateIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(stateSource);
        // A seq argument, such as keyword-style (:timers t) pairs, is rebuilt as a map. The bool
        // check follows Clojure truthiness, where only false and nil count as false. Any other
        // value, including a map or nil, goes to RT.get unchanged, and RT.get returns nil for nil.
        object stateMap = ((stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateSource)) : stateSource);
        object timers = RT.get(stateMap, TimersKey);

        object timerSource = timer;

        object timerIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(timerSource);
        object timerMap = ((timerIsSeq is bool ? (bool)timerIsSeq : timerIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)timerSource)) : timerSource);
        object timerId = RT.get(timerMap, TimerIdKey);
        // flatten merges nested sequential results into one seq but leaves maps whole, because
        // maps are not sequential. apply then passes each element to merge-with as a separate map.
        // For example, {:k [1]} and {:k [2]} become {:k (1 2)}. If timers is empty or nil,
        // merge-with gets no maps and returns nil. The attached metadata only records a source
        // location.
        return ((IFn)ApplyVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot(), ((IFn)FlattenVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(new RemoveTimerTransform() {TimerId = timerId}.withMeta(RT.mapUniqueKeys(new object[]{LineKey, 40, ColumnKey, 14, SourceSpanKey, RT.mapUniqueKeys(new object[]{StartLineKey, 40, StartColumnKey, 14, EndLineKey, 42, EndColumnKey, 77})}))
            , timers)));
    }

    public override bool HasArity(int arity) {
            if (arity != 2)
            return false;
        return true;
    }
}

namespace nornerio.perform {
public static class timer_expr_3 {
    public static void eval() {
        // The root is set here, so timer_expr_6.eval must run after this. That method captures
        // cancel-timer's root value when it runs, while CancelTimerLink reads the root only when
        // it is called.
        Var cancelTimerVar = RT.var("nornerio.perform.timer", "cancel-timer");
        cancelTimerVar.bindRoot(new CancelTimer());
        // The metadata describes the destructured :timers and :timer-id keys and the source
        // position; the function itself never reads it.
        cancelTimerVar.setMeta(RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(new object[]{RT.mapUniqueKeys(new object[]{Keyword.intern(null, "keys"), RT.vector(new object[]{Symbol.intern(null, "timers")})}), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "keys"), RT.vector(new object[]{Symbol.intern(null, "timer-id")})})})}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 37, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 44, Keyword.intern(null, "end-column"), 35})
            , Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 37, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform/timer.clj"}));
        }
    }
}
