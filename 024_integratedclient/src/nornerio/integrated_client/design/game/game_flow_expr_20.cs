/*
 * Registers the Clojure var wrap-ignore-fail-reason in the game-flow namespace, then defines a
 * two-argument wrapper and the factory that builds it; together they decide whether a sync event
 * reaches an inner handler. The factory takes (inner, reasonHandlers) and returns a fresh
 * WrapIgnoreFailReasonMapFn holding both. On each (ctx, event) call the wrapper turns a seq event
 * into a map and treats a nil or false :sync-result as a failure. For a failure, it asks the
 * handler stored for that failure's reason whether to drop the event. Dropped events give nil; the
 * rest go to inner. The factory is bound to a var by game_flow_expr_21.
 */
using System;
using clojure.lang;
using Magic;
using Clojure = clojure.lang;


namespace nornerio.integrated_client.design.game {
    public static class game_flow_expr_20 {

        public static void eval() {
            // RT.var finds or creates both the game-flow namespace and the var, so this runs
            // whatever else the namespace has loaded; rerunning eval binds a new instance again.
            Clojure.Var definition = Clojure.RT.var("nornerio.integrated-client.design.game.game-flow", "wrap-ignore-fail-reason");
            definition.bindRoot(new WrapIgnoreFailReasonFactory());
            // Metadata is replaced, not merged: :arglists declares the single form [f
            // ignored-reason], and :line, :column and :source-span record where the definition
            // sits, for tools that read var metadata.
            definition.setMeta((Clojure.IPersistentMap)(Object)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "arglists"), Clojure.PersistentList.create((System.Collections.IList)(Object)new Object[]{(Clojure.APersistentVector)Clojure.RT.vector(new Object[]{Clojure.Symbol.intern((string)null, "f"), Clojure.Symbol.intern((string)null, "ignored-reason")})}), Clojure.Keyword.intern((string)null, "source-span"), (Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "start-line"), (Object)374, Clojure.Keyword.intern((string)null, "start-column"), (Object)2, Clojure.Keyword.intern((string)null, "end-line"), (Object)379, Clojure.Keyword.intern((string)null, "end-column"), (Object)23}), Clojure.Keyword.intern((string)null, "column"), (Object)2, Clojure.Keyword.intern((string)null, "line"), (Object)374, Clojure.Keyword.intern((string)null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}

/// <summary>
/// Wrapper built by wrap-ignore-fail-reason-f. ReasonHandlers maps a failure reason to a predicate
/// over :sync-data. A truthy result means the event is ignored.
/// </summary>
public class WrapIgnoreFailReasonMapFn : clojure.lang.AFunction {
    /// <summary>
    /// Interned once in the static constructor; interning returns the same instance for the same
    /// name, so lookups match keys built anywhere else.
    /// </summary>
    internal static clojure.lang.Keyword SyncDataKey;
    internal static clojure.lang.Keyword SyncResultKey;
    internal static clojure.lang.Keyword ReasonKey;

    internal static clojure.lang.Var ConstantlyVar;

    internal static clojure.lang.Var NotVar;

    internal static clojure.lang.Var SeqVar;

    internal static clojure.lang.Var IsSeqVar;

    /// <summary>
    /// Table from failure reason to predicate, read with RT.get; a nil table behaves as empty, so
    /// every failed event then reaches Inner.
    /// </summary>
    internal Object ReasonHandlers;

    /// <summary>
    /// Cast to IFn at the call, so it must accept (ctx, eventMap); it is only called for events
    /// that are not ignored.
    /// </summary>
    internal Object Inner;

    static WrapIgnoreFailReasonMapFn() {
        SyncDataKey = clojure.lang.Keyword.intern((string)null, "sync-data");
        SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
        ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
        ConstantlyVar = clojure.lang.RT.@var("clojure.core", "constantly");
        NotVar = clojure.lang.RT.@var("clojure.core", "not");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }

    public WrapIgnoreFailReasonMapFn() {}

    /// <summary>
    /// ctx is never inspected here; it is passed to Inner as given.
    /// </summary>
    public override Object invoke(Object ctx, Object syncEvent) {
        Object eventArg = syncEvent;
        Object eventIsSeq = ((IFn)(Object)WrapIgnoreFailReasonMapFn.IsSeqVar.getRawRoot()).invoke(eventArg);
        // A seq event is turned into a hash map from its alternating keys and values, so
        // (:sync-result true) becomes {:sync-result true}; a map or nil is used unchanged. Inner
        // gets this converted value, not the original seq.
        Object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? Clojure.PersistentHashMap.create((Clojure.ISeq)(Object)((IFn)(Object)WrapIgnoreFailReasonMapFn.SeqVar.getRawRoot()).invoke((Object)(Clojure.ISeq)eventArg)) : eventArg;
        Object eventData = eventMap;
        Object syncResult = Clojure.RT.@get(eventMap, (Object)WrapIgnoreFailReasonMapFn.SyncResultKey);
        Object resultTest = syncResult;
        // Failure means :sync-result is nil, false or absent; 0 or an empty vector count as
        // success. A handler is looked up only on failure, keyed by the :reason inside :sync-data,
        // not a top-level :reason. So {:sync-result false :sync-data {:reason :x}} consults the
        // entry under :x, while a successful event always reaches Inner.
        bool failed = !(syncResult is bool ? (bool)resultTest : resultTest != null);
        // A reason with no entry falls back to (constantly false), so that event is passed on.
        // Each handler gets the whole :sync-data map, not just the reason. A non-function value
        // stored under a reason fails when invoked.
        Object ignored = failed ? (Object)((IFn)(Object)Clojure.RT.@get(this.ReasonHandlers, (Object)((IFn)(Object)WrapIgnoreFailReasonMapFn.ReasonKey).invoke((Object)((IFn)(Object)WrapIgnoreFailReasonMapFn.SyncDataKey).invoke(eventData)), (Object)((IFn)(Object)WrapIgnoreFailReasonMapFn.ConstantlyVar.getRawRoot()).invoke((Object)Magic.Constants.False))).invoke((Object)((IFn)(Object)WrapIgnoreFailReasonMapFn.SyncDataKey).invoke(eventData)) : failed ? (Object)Magic.Constants.True : (Object)Magic.Constants.False;
        // Same rule as the plain wrapper: ignored gives nil, otherwise Inner is called with ctx
        // and the event map.
        return (ignored is bool ? (bool)ignored : ignored != null) ? null : (Object)((IFn)this.Inner).invoke(ctx, eventData);
    }

    /// <summary>
    /// Only arity 2 is reported, matching the (ctx, event) calls this wrapper serves.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}


/// <summary>
/// Value bound to wrap-ignore-fail-reason-f. Arguments are (f, ignored-reason-f), stored as Inner
/// and ReasonHandlers.
/// </summary>
public class WrapIgnoreFailReasonMapFactory : clojure.lang.AFunction, Magic.Function<Clojure.IObj, Object, Object> {
    /// <summary>
    /// The position keys build the metadata attached in invokeTyped.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword SyncDataKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword SyncResultKey;
    internal static clojure.lang.Keyword ReasonKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;

    internal static clojure.lang.Var ConstantlyVar;

    internal static clojure.lang.Var NotVar;

    internal static clojure.lang.Var SeqVar;

    internal static clojure.lang.Var IsSeqVar;

    static WrapIgnoreFailReasonMapFactory() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        SyncDataKey = clojure.lang.Keyword.intern((string)null, "sync-data");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
        ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        ConstantlyVar = clojure.lang.RT.@var("clojure.core", "constantly");
        NotVar = clojure.lang.RT.@var("clojure.core", "not");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }

    public WrapIgnoreFailReasonMapFactory() {}

    /// <summary>
    /// Each call builds a new wrapper, so every (inner, reasonHandlers) pair keeps its own fields;
    /// the argument order matches the [f ignored-reason-f] arglist. The object returned by
    /// withMeta, carrying the line and column metadata, is what callers receive.
    /// </summary>
    public override Clojure.IObj invokeTyped(Object inner, Object reasonHandlers) {
        WrapIgnoreFailReasonMapFn wrapper = new WrapIgnoreFailReasonMapFn();
        wrapper.ReasonHandlers = reasonHandlers;
        wrapper.Inner = inner;
        return ((Clojure.IObj)(Object)wrapper).withMeta((Clojure.IPersistentMap)(Object)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{WrapIgnoreFailReasonMapFactory.LineKey, 383, WrapIgnoreFailReasonMapFactory.ColumnKey, 4, WrapIgnoreFailReasonMapFactory.SourceSpanKey, (Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{WrapIgnoreFailReasonMapFactory.StartLineKey, 383, WrapIgnoreFailReasonMapFactory.StartColumnKey, 4, WrapIgnoreFailReasonMapFactory.EndLineKey, 389, WrapIgnoreFailReasonMapFactory.EndColumnKey, 22})}));
    }

    /// <summary>
    /// Untyped entry point; forwarding to invokeTyped gives both paths the same result.
    /// </summary>
    public override Object invoke(Object inner, Object reasonHandlers) {
        return this.invokeTyped(inner, reasonHandlers);
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
