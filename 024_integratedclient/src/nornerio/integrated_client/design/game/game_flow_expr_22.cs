/*
 * Binds the var silent-ready-fail? to a new SilentReadyFailPredicate and defines RetryDataSyncFn,
 * a (ctx, event) wrapper that turns network failures into a delayed retry. Each call converts seq
 * arguments to maps and reads :sync-result and :from-effect from the event. Only when the sync
 * failed does it ask the function stored in ctx under :design/f-sync-event->network-error about
 * the event. A truthy answer returns a timer effect that reruns a data sync of the same effect
 * after DelayMs. Any other outcome hands the converted ctx and event to Inner. DelayMs and Inner
 * must be set before the first call.
 */
using System;
using clojure.lang;
using Magic;
using Clojure = clojure.lang;


namespace nornerio.integrated_client.design.game {
    public static class game_flow_expr_22 {

        public static void eval() {
            // The metadata set below declares the single argument list [sync-data].
            Clojure.Var definition = Clojure.RT.var("nornerio.integrated-client.design.game.game-flow", "silent-ready-fail?");
            definition.bindRoot(new SilentReadyFailPredicate());
            definition.setMeta((Clojure.IPersistentMap)(Object)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "arglists"), Clojure.PersistentList.create((System.Collections.IList)(Object)new Object[]{(Clojure.APersistentVector)Clojure.RT.vector(new Object[]{Clojure.Symbol.intern((string)null, "sync-data")})}), Clojure.Keyword.intern((string)null, "source-span"), (Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "start-line"), (Object)391, Clojure.Keyword.intern((string)null, "start-column"), (Object)2, Clojure.Keyword.intern((string)null, "end-line"), (Object)393, Clojure.Keyword.intern((string)null, "end-column"), (Object)49}), Clojure.Keyword.intern((string)null, "column"), (Object)2, Clojure.Keyword.intern((string)null, "line"), (Object)391, Clojure.Keyword.intern((string)null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}

/// <summary>
/// Wraps Inner. A failed sync that networkErrorFn flags gets a delayed retry effect instead of
/// being passed to Inner. Every other event, successful or failed for another reason, goes to
/// Inner.
/// </summary>
public class RetryDataSyncFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword TimerTypeKey;

    internal static clojure.lang.Keyword RetryDataSyncKey;

    internal static clojure.lang.Keyword TimerIdKey;

    internal static clojure.lang.Keyword FromEffectKey;

    internal static clojure.lang.Keyword SyncResultKey;

    internal static clojure.lang.Keyword DataSyncTypeKey;

    internal static clojure.lang.Keyword DataSyncKey;

    internal static clojure.lang.Keyword NetworkErrorEventKey;

    internal static clojure.lang.Keyword HyperlinkKey;

    internal static clojure.lang.Keyword DelayKey;

    internal static clojure.lang.Var NotVar;

    internal static clojure.lang.Var SeqVar;

    internal static clojure.lang.Var IsSeqVar;

    /// <summary>
    /// Placed under :delay unchanged; nothing here checks its type or sign.
    /// </summary>
    internal Object DelayMs;

    /// <summary>
    /// Called with the converted ctx and event whenever no retry is scheduled.
    /// </summary>
    internal Object Inner;

    static RetryDataSyncFn() {
        // These keys and values are namespace-qualified, so code reading the effect must match
        // :hyperlink/type, :hyperlink.type/timer and :hyperlink.type/data-sync exactly.
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        TimerTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "timer");
        // Qualified with the game-flow namespace, so this timer id cannot collide with ids built
        // under other namespaces.
        RetryDataSyncKey = clojure.lang.Keyword.intern("nornerio.integrated-client.design.game.game-flow", "retry-data-sync");
        TimerIdKey = clojure.lang.Keyword.intern((string)null, "timer-id");
        FromEffectKey = clojure.lang.Keyword.intern((string)null, "from-effect");
        SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
        DataSyncTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "data-sync");
        DataSyncKey = clojure.lang.Keyword.intern((string)null, "data-sync");
        NetworkErrorEventKey = clojure.lang.Keyword.intern("design", "f-sync-event->network-error");
        HyperlinkKey = clojure.lang.Keyword.intern((string)null, "hyperlink");
        DelayKey = clojure.lang.Keyword.intern((string)null, "delay");
        NotVar = clojure.lang.RT.@var("clojure.core", "not");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }

    public RetryDataSyncFn() {}

    /// <summary>
    /// ctx is read only for the network-error function; the result is either the retry effect map
    /// or whatever Inner returns.
    /// </summary>
    public override Object invoke(Object ctx, Object syncEvent) {
        Object ctxArg = ctx;
        Object ctxIsSeq = ((IFn)(Object)RetryDataSyncFn.IsSeqVar.getRawRoot()).invoke(ctxArg);
        // A seq ctx becomes a hash map from its alternating keys and values, so the network-error
        // function can be looked up in it, and Inner receives that map.
        Object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? Clojure.PersistentHashMap.create((Clojure.ISeq)(Object)((IFn)(Object)RetryDataSyncFn.SeqVar.getRawRoot()).invoke((Object)(Clojure.ISeq)ctxArg)) : ctxArg;
        Object context = ctxMap;
        // :design/f-sync-event->network-error must be a function in ctx whenever a failed event
        // arrives. It is not called for successful events.
        Object networkErrorFn = Clojure.RT.@get(ctxMap, (Object)RetryDataSyncFn.NetworkErrorEventKey);
        Object eventArg = syncEvent;
        Object eventIsSeq = ((IFn)(Object)RetryDataSyncFn.IsSeqVar.getRawRoot()).invoke(eventArg);
        // The event gets the same conversion; :sync-result and :from-effect are read from the
        // converted map.
        Object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? Clojure.PersistentHashMap.create((Clojure.ISeq)(Object)((IFn)(Object)RetryDataSyncFn.SeqVar.getRawRoot()).invoke((Object)(Clojure.ISeq)eventArg)) : eventArg;
        Object eventData = eventMap;
        Object syncResult = Clojure.RT.@get(eventMap, (Object)RetryDataSyncFn.SyncResultKey);
        Object fromEffect = Clojure.RT.@get(eventMap, (Object)RetryDataSyncFn.FromEffectKey);
        Object resultTest = syncResult;
        // Failure means :sync-result is nil, false or absent. Trace: {:sync-result false
        // :from-effect e} with the network-error function returning :timeout yields {:hyperlink
        // {:hyperlink/type :hyperlink.type/timer :timer-id [::retry-data-sync e] :delay DelayMs
        // :hyperlink [{:hyperlink/type :hyperlink.type/data-sync :data-sync [e]}]}}, and Inner is
        // not called. With :sync-result true the function is skipped and Inner runs.
        bool failed = !(syncResult is bool ? (bool)resultTest : resultTest != null);
        // The retry only needs a truthy network error on a failed sync. The error value itself is
        // not used beyond that test.
        Object retry = failed ? (Object)((IFn)(Object)networkErrorFn).invoke(eventData) : failed ? (Object)Magic.Constants.True : (Object)Magic.Constants.False;
        // The timer id is [::retry-data-sync fromEffect], so the timer is tied to the effect being
        // retried. When fired after DelayMs, it runs a :data-sync with fromEffect as its only
        // item. A nil :from-effect still produces the effect, with nil in both places.
        return (retry is bool ? (bool)retry : retry != null) ? (Clojure.APersistentMap)(Object)Clojure.RT.mapUniqueKeys(new Object[]{RetryDataSyncFn.HyperlinkKey, (Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{RetryDataSyncFn.HyperlinkTypeKey, RetryDataSyncFn.TimerTypeKey, RetryDataSyncFn.TimerIdKey, (Clojure.APersistentVector)Clojure.RT.vector(new Object[]{RetryDataSyncFn.RetryDataSyncKey, fromEffect}), RetryDataSyncFn.DelayKey, this.DelayMs, RetryDataSyncFn.HyperlinkKey, (Clojure.APersistentVector)Clojure.RT.vector(new Object[]{(Clojure.APersistentMap)(Object)Clojure.RT.mapUniqueKeys(new Object[]{RetryDataSyncFn.HyperlinkTypeKey, RetryDataSyncFn.DataSyncTypeKey, RetryDataSyncFn.DataSyncKey, (Clojure.APersistentVector)Clojure.RT.vector(new Object[]{fromEffect})})})})}) : (Object)((IFn)this.Inner).invoke(context, eventData);
    }

    /// <summary>
    /// Only arity 2 is reported, matching the (ctx, event) calls.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
