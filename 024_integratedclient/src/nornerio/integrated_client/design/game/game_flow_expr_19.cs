/*
 * Binds game-flow/mk-on-sync-fail to a new OnSyncFailFactory and defines a wrapper that filters
 * failed sync events by reason. WrapIgnoreFailReasonFactory takes an inner handler and a
 * collection of reasons and returns a new IgnoreFailReasonFn that holds both. Called with a
 * context and an event, the wrapper turns a seq event into a map and counts a falsy :sync-result
 * as a failure. For a failure whose :reason under :sync-data is a key of the reason collection, it
 * returns nil and does not call the inner handler. Wrappers share only the static keywords and
 * vars.
 */
using System;
using clojure.lang;
using Magic;
using Clojure = clojure.lang;


namespace nornerio.integrated_client.design.game {
    public static class game_flow_expr_19 {

        public static void eval() {
            // RT.var finds or interns mk-on-sync-fail in the game-flow namespace before its root
            // is bound.
            Clojure.Var definition = Clojure.RT.var("nornerio.integrated-client.design.game.game-flow", "mk-on-sync-fail");
            definition.bindRoot(new OnSyncFailFactory());
            // The arglists give mk-on-sync-fail one argument, msg. No :doc key is included, and
            // setMeta replaces any metadata the var already had.
            definition.setMeta((Clojure.IPersistentMap)(Object)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "arglists"), Clojure.PersistentList.create((System.Collections.IList)(Object)new Object[]{(Clojure.APersistentVector)Clojure.RT.vector(new Object[]{Clojure.Symbol.intern((string)null, "msg")})}), Clojure.Keyword.intern((string)null, "source-span"), (Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{Clojure.Keyword.intern((string)null, "start-line"), (Object)354, Clojure.Keyword.intern((string)null, "start-column"), (Object)2, Clojure.Keyword.intern((string)null, "end-line"), (Object)372, Clojure.Keyword.intern((string)null, "end-column"), (Object)34}), Clojure.Keyword.intern((string)null, "column"), (Object)2, Clojure.Keyword.intern((string)null, "line"), (Object)354, Clojure.Keyword.intern((string)null, "file"), "/Users/builder/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj"}));
        }
    }
}

/// <summary>
/// Wrapper built by wrap-ignore-fail-reason. It drops failed events whose (:reason (:sync-data
/// event)) is in IgnoredReasons. All other events, including every successful one, go to Inner.
/// </summary>
public class IgnoreFailReasonFn : clojure.lang.AFunction {
    /// <summary>
    /// These keywords are interned once in the static constructor. invoke uses them as map keys and
    /// also calls them as one-argument functions that look themselves up in a map.
    /// </summary>
    internal static clojure.lang.Keyword SyncDataKey;
    internal static clojure.lang.Keyword SyncResultKey;
    internal static clojure.lang.Keyword ReasonKey;

    /// <summary>
    /// The vars are stored, not their values. invoke reads getRawRoot on every call, so it sees a
    /// rebound root but ignores thread-local bindings.
    /// </summary>
    internal static clojure.lang.Var ContainsVar;

    internal static clojure.lang.Var NotVar;

    internal static clojure.lang.Var SeqVar;

    internal static clojure.lang.Var IsSeqVar;

    /// <summary>
    /// IgnoredReasons is the first argument to contains?, so it must support key lookup. If it is
    /// nil, no reason is ever contained and every failure reaches Inner.
    /// </summary>
    internal Object IgnoredReasons;

    /// <summary>
    /// The factory sets Inner and IgnoredReasons after construction. A wrapper built any other way
    /// starts with both null.
    /// </summary>
    internal Object Inner;

    static IgnoreFailReasonFn() {
        SyncDataKey = clojure.lang.Keyword.intern((string)null, "sync-data");
        SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
        ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
        ContainsVar = clojure.lang.RT.@var("clojure.core", "contains?");
        NotVar = clojure.lang.RT.@var("clojure.core", "not");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }

    public IgnoreFailReasonFn() {}

    /// <summary>
    /// Example: with IgnoredReasons #{:timeout}, the event {:sync-result false :sync-data {:reason
    /// :timeout}} returns nil. The same event with :reason :other is passed to Inner, and so is any
    /// event with :sync-result true.
    /// </summary>
    public override Object invoke(Object ctx, Object syncEvent) {
        Object eventArg = syncEvent;
        // A seq event, such as the list (:sync-result nil :sync-data {:reason :x}), is treated as
        // alternating keys and values.
        Object eventIsSeq = ((IFn)(Object)IgnoreFailReasonFn.IsSeqVar.getRawRoot()).invoke(eventArg);
        // PersistentHashMap.create pairs the seq into a map. So a keyword-argument list and a map
        // are handled the same way, and any non-seq event is used unchanged.
        Object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? Clojure.PersistentHashMap.create((Clojure.ISeq)(Object)((IFn)(Object)IgnoreFailReasonFn.SeqVar.getRawRoot()).invoke((Object)(Clojure.ISeq)eventArg)) : eventArg;
        Object eventData = eventMap;
        // If the event has no :sync-result key, RT.get yields nil, so the event counts as a
        // failure.
        Object syncResult = Clojure.RT.@get(eventMap, (Object)IgnoreFailReasonFn.SyncResultKey);
        Object resultTest = syncResult;
        // Any truthy :sync-result counts as success. nil or false counts as failure.
        bool failed = !(syncResult is bool ? (bool)resultTest : resultTest != null);
        // The inner "failed ? True : False" only runs when failed is false, so successful events
        // always get False and are never ignored. contains? checks keys: for a set it checks
        // membership, and for a vector it checks indices, not values.
        Object ignored = failed ? (Object)((IFn)(Object)IgnoreFailReasonFn.ContainsVar.getRawRoot()).invoke(this.IgnoredReasons, (Object)((IFn)(Object)IgnoreFailReasonFn.ReasonKey).invoke((Object)((IFn)(Object)IgnoreFailReasonFn.SyncDataKey).invoke(eventData))) : failed ? (Object)Magic.Constants.True : (Object)Magic.Constants.False;
        // An ignored event returns nil without calling Inner. Otherwise Inner receives the
        // original ctx and the normalised event map.
        return (ignored is bool ? (bool)ignored : ignored != null) ? null : (Object)((IFn)this.Inner).invoke(ctx, eventData);
    }

    /// <summary>
    /// Only the two-argument call is declared. Any other argument count reports false.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}


/// <summary>
/// Value bound to wrap-ignore-fail-reason. Arguments are (f, ignored-reason), stored as Inner and
/// IgnoredReasons.
/// </summary>
public class WrapIgnoreFailReasonFactory : clojure.lang.AFunction, Magic.Function<Clojure.IObj, Object, Object> {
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

    internal static clojure.lang.Var ContainsVar;

    internal static clojure.lang.Var NotVar;

    internal static clojure.lang.Var SeqVar;

    internal static clojure.lang.Var IsSeqVar;

    /// <summary>
    /// Runs once, before the first factory instance is used. It interns every keyword and looks up
    /// each clojure.core var a single time.
    /// </summary>
    static WrapIgnoreFailReasonFactory() {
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
        ContainsVar = clojure.lang.RT.@var("clojure.core", "contains?");
        NotVar = clojure.lang.RT.@var("clojure.core", "not");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }

    /// <summary>
    /// The factory holds no per-instance state, so one instance can build any number of wrappers.
    /// </summary>
    public WrapIgnoreFailReasonFactory() {}

    /// <summary>
    /// A new wrapper is made per call. Only the source-position metadata is attached.
    /// </summary>
    public override Clojure.IObj invokeTyped(Object inner, Object ignoredReasons) {
        // IgnoreFailReasonFn has only a no-argument constructor, so its fields are assigned
        // afterwards.
        IgnoreFailReasonFn wrapper = new IgnoreFailReasonFn();
        wrapper.IgnoredReasons = ignoredReasons;
        wrapper.Inner = inner;
        // The returned object carries :line and :column plus a nested :source-span map with start
        // and end positions.
        return ((Clojure.IObj)(Object)wrapper).withMeta((Clojure.IPersistentMap)(Object)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{WrapIgnoreFailReasonFactory.LineKey, 376, WrapIgnoreFailReasonFactory.ColumnKey, 4, WrapIgnoreFailReasonFactory.SourceSpanKey, (Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new Object[]{WrapIgnoreFailReasonFactory.StartLineKey, 376, WrapIgnoreFailReasonFactory.StartColumnKey, 4, WrapIgnoreFailReasonFactory.EndLineKey, 379, WrapIgnoreFailReasonFactory.EndColumnKey, 22})}));
    }

    /// <summary>
    /// The untyped entry point forwards to invokeTyped, so both paths build the same kind of
    /// wrapper.
    /// </summary>
    public override Object invoke(Object inner, Object ignoredReasons) {
        return this.invokeTyped(inner, ignoredReasons);
    }

    /// <summary>
    /// Like the wrapper it builds, the factory accepts exactly two arguments.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
