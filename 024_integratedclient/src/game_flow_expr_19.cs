/*
 * Builds the effect for a failed sync: a one-argument factory stores a message prefix on a fresh
 * two-argument handler, and the handler turns a context and a sync event into a hyperlink notice
 * map or null. The handler turns each argument into a map if it arrives as a seq. It then reads
 * two functions from the context and skips the notice when the event has a truthy sync-result or
 * the context's sse-status is :reconnecting. Otherwise it uses the prefix plus a user message, or
 * a fixed network-trouble text plus a reason label.
 */
using System;
using clojure.lang;
using Magic;
using Clojure = clojure.lang;


/// <summary>
/// Two-argument handler that holds the prefix in msg, which the factory sets after construction and
/// before returning it; invoke returns either null or a one-entry map under :hyperlink.
/// </summary>
public class SyncFailMessageFn : clojure.lang.AFunction {
    /// <summary>
    /// Keywords are interned once in the static constructor and shared by every instance, so
    /// lookups compare against the same keyword objects.
    /// </summary>
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword ReconnectingKey;
    internal static clojure.lang.Keyword BridgeViewTypeKey;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword DbKvKey;
    internal static clojure.lang.Keyword UserMsgEventKey;
    internal static clojure.lang.Keyword SseStatusKey;
    internal static clojure.lang.Keyword AutoHideKey;
    internal static clojure.lang.Keyword AbortedKey;
    internal static clojure.lang.Keyword SyncResultKey;
    internal static clojure.lang.Keyword RequestTimeoutKey;
    internal static clojure.lang.Keyword NetworkExceptionKey;
    internal static clojure.lang.Keyword ConnectionTimeoutKey;
    internal static clojure.lang.Keyword NetworkErrorEventKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword NetworkBadKey;
    internal static clojure.lang.Keyword MessageKey;
    /// <summary>
    /// Vars are read through getRawRoot on each call rather than cached as functions, so a changed
    /// root binding of str, seq, = or seq? is picked up at the next invoke.
    /// </summary>
    internal static clojure.lang.Var StrVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var IsSeqVar;
    /// <summary>
    /// Prefix text set by OnSyncFailFactory; it is read only in the branch without a network error,
    /// where str turns a null value into an empty string.
    /// </summary>
    internal object msg;

    static SyncFailMessageFn() {
        BridgeViewIdKey = clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        ReconnectingKey = clojure.lang.Keyword.intern((string)null, "reconnecting");
        BridgeViewTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        DbKvKey = clojure.lang.Keyword.intern((string)null, "db-kv");
        UserMsgEventKey = clojure.lang.Keyword.intern("design", "f-sync-event->user-msg");
        SseStatusKey = clojure.lang.Keyword.intern((string)null, "sse-status");
        AutoHideKey = clojure.lang.Keyword.intern((string)null, "auto-hide");
        AbortedKey = clojure.lang.Keyword.intern((string)null, "aborted");
        SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
        RequestTimeoutKey = clojure.lang.Keyword.intern((string)null, "request-timeout");
        NetworkExceptionKey = clojure.lang.Keyword.intern((string)null, "network-exception");
        ConnectionTimeoutKey = clojure.lang.Keyword.intern((string)null, "connection-timeout");
        NetworkErrorEventKey = clojure.lang.Keyword.intern("design", "f-sync-event->network-error");
        HyperlinkKey = clojure.lang.Keyword.intern((string)null, "hyperlink");
        NetworkBadKey = clojure.lang.Keyword.intern("bridge-view-id", "network-bad");
        MessageKey = clojure.lang.Keyword.intern((string)null, "message");
        StrVar = clojure.lang.RT.@var("clojure.core", "str");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }

    public SyncFailMessageFn() {}

    public override Object invoke(Object ctx, Object syncEvent) {
        Object ctxArg = ctx;
        Object ctxIsSeq = ((IFn)(Object)SyncFailMessageFn.IsSeqVar.getRawRoot()).invoke(ctxArg);
        // Map-destructuring step: if ctx satisfies seq?, it is rebuilt as a hash map from
        // alternating keys and values, so a seq such as (k1 v1 k2 v2) becomes {k1 v1, k2 v2}; any
        // other value, a map included, is used unchanged.
        Object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? Clojure.PersistentHashMap.create((Clojure.ISeq)(Object)((IFn)(Object)SyncFailMessageFn.SeqVar.getRawRoot()).invoke((Object)(Clojure.ISeq)ctxArg)) : ctxArg;
        Object context = ctxMap;
        // Both lookups are namespaced :design keywords; their values are later called as functions
        // on the event map, so they must be invocable when the notice is built.
        Object userMsgFn = Clojure.RT.@get(ctxMap, (Object)SyncFailMessageFn.UserMsgEventKey);
        Object networkErrorFn = Clojure.RT.@get(ctxMap, (Object)SyncFailMessageFn.NetworkErrorEventKey);
        Object eventArg = syncEvent;
        Object eventIsSeq = ((IFn)(Object)SyncFailMessageFn.IsSeqVar.getRawRoot()).invoke(eventArg);
        // The same seq-to-map step as for ctx, applied to the sync event.
        Object eventMap = (eventIsSeq is bool ? (bool)eventIsSeq : eventIsSeq != null) ? Clojure.PersistentHashMap.create((Clojure.ISeq)(Object)((IFn)(Object)SyncFailMessageFn.SeqVar.getRawRoot()).invoke((Object)(Clojure.ISeq)eventArg)) : eventArg;
        Object eventData = eventMap;
        Object syncResult = Clojure.RT.@get(eventMap, (Object)SyncFailMessageFn.SyncResultKey);
        Object resultValue = syncResult;
        Object resultTest = resultValue;
        // The notice is suppressed when sync-result is truthy; only when it is null or false does
        // the code call the context's :db-kv value with :sse-status and compare the result to
        // :reconnecting. For example, a null sync-result together with an sse-status of
        // :reconnecting suppresses the notice, while a null sync-result with any other status lets
        // it through.
        Object suppressed = (resultValue is bool ? (bool)resultTest : resultTest != null) ? resultValue : (Object)((IFn)(Object)SyncFailMessageFn.EqualsVar.getRawRoot()).invoke((Object)SyncFailMessageFn.ReconnectingKey, (Object)((IFn)(Object)((IFn)(Object)SyncFailMessageFn.DbKvKey).invoke(context)).invoke((Object)SyncFailMessageFn.SseStatusKey));
        Clojure.APersistentMap effect;
        // The notice is built only when sync-result is falsy and the status is not :reconnecting.
        if (!(suppressed is bool ? (bool)suppressed : suppressed != null)) {
            // Outer map as a flat key/value array: slot 0 holds :hyperlink and slot 1 receives the
            // inner map once that map is complete.
            Object[] effectEntries = new Object[2];
            effectEntries[0] = SyncFailMessageFn.HyperlinkKey;
            Object[] effectTarget = effectEntries;
            int effectIndex = 1;
            // The inner map has four pairs filled in order: type, bridge-view-id, message at slot
            // 5, and auto-hide; :message stays in the middle, so the message must be written into
            // slot 5 before the map is created.
            Object[] hyperlinkEntries = new Object[8];
            hyperlinkEntries[0] = SyncFailMessageFn.HyperlinkTypeKey;
            hyperlinkEntries[1] = SyncFailMessageFn.BridgeViewTypeKey;
            hyperlinkEntries[2] = SyncFailMessageFn.BridgeViewIdKey;
            hyperlinkEntries[3] = SyncFailMessageFn.NetworkBadKey;
            hyperlinkEntries[4] = SyncFailMessageFn.MessageKey;
            Object[] messageTarget = hyperlinkEntries;
            int messageIndex = 5;
            // The network-error function decides the branch; a null or false result means the
            // failure is not treated as a network problem.
            Object networkError = ((IFn)networkErrorFn).invoke(eventData);
            Object networkErrorTest = networkError;
            String message;
            if (!(networkError is bool ? (bool)networkErrorTest : networkErrorTest != null)) {
                // Concatenates the prefix and the user message, so a prefix "Sync failed: " and a
                // user message "conflict" give "Sync failed: conflict"; if either value is null it
                // adds nothing to the string.
                message = (String)(Object)((IFn)(Object)SyncFailMessageFn.StrVar.getRawRoot()).invoke(this.msg, (Object)((IFn)userMsgFn).invoke(eventData));
            } else {
                Object errorReason = networkError;
                // Appends the label for the reason keyword to a fixed prefix; the four known
                // reasons are :aborted, :connection-timeout, :request-timeout and
                // :network-exception. Any other reason looks up to null, so the message is the
                // prefix alone.
                message = (String)(Object)((IFn)(Object)SyncFailMessageFn.StrVar.getRawRoot()).invoke((Object)"您的网络状况不佳……", (Object)((IFn)(Object)(Clojure.APersistentMap)(Object)Clojure.RT.mapUniqueKeys(new Object[]{SyncFailMessageFn.AbortedKey, "请求中断", SyncFailMessageFn.ConnectionTimeoutKey, "连接超时", SyncFailMessageFn.RequestTimeoutKey, "请求超时", SyncFailMessageFn.NetworkExceptionKey, "出现异常"})).invoke(errorReason));
            }
            messageTarget[messageIndex] = message;
            hyperlinkEntries[6] = SyncFailMessageFn.AutoHideKey;
            // The value is stored as a long under :auto-hide.
            hyperlinkEntries[7] = (Object)3000L;
            // mapUniqueKeys requires distinct keys, which holds here because the inner map has
            // four different keys and the outer map has one.
            effectTarget[effectIndex] = (Clojure.APersistentMap)(Object)Clojure.RT.mapUniqueKeys(hyperlinkEntries);
            effect = (Clojure.APersistentMap)(Object)Clojure.RT.mapUniqueKeys(effectEntries);
        } else {
            // A null result means the caller gets no effect for this event.
            effect = null;
        }
        return effect;
    }

    /// <summary>
    /// Only the two-argument form (context, event) is declared.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Factory that makes a new handler for each prefix, so handlers built with different prefixes
/// don't share state.
/// </summary>
public class OnSyncFailFactory : clojure.lang.AFunction, Magic.Function<Clojure.IObj, Object> {
    internal static clojure.lang.Keyword BridgeViewIdKey;
    internal static clojure.lang.Keyword ReconnectingKey;
    internal static clojure.lang.Keyword BridgeViewTypeKey;
    internal static clojure.lang.Keyword HyperlinkTypeKey;
    internal static clojure.lang.Keyword DbKvKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword UserMsgEventKey;
    internal static clojure.lang.Keyword SseStatusKey;
    internal static clojure.lang.Keyword AutoHideKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword AbortedKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword SyncResultKey;
    internal static clojure.lang.Keyword RequestTimeoutKey;
    internal static clojure.lang.Keyword NetworkExceptionKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword ConnectionTimeoutKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword NetworkErrorEventKey;
    internal static clojure.lang.Keyword HyperlinkKey;
    internal static clojure.lang.Keyword NetworkBadKey;
    internal static clojure.lang.Keyword MessageKey;
    internal static clojure.lang.Var StrVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var IsSeqVar;

    static OnSyncFailFactory() {
        BridgeViewIdKey = clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        ReconnectingKey = clojure.lang.Keyword.intern((string)null, "reconnecting");
        BridgeViewTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        DbKvKey = clojure.lang.Keyword.intern((string)null, "db-kv");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        UserMsgEventKey = clojure.lang.Keyword.intern("design", "f-sync-event->user-msg");
        SseStatusKey = clojure.lang.Keyword.intern((string)null, "sse-status");
        AutoHideKey = clojure.lang.Keyword.intern((string)null, "auto-hide");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        AbortedKey = clojure.lang.Keyword.intern((string)null, "aborted");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        SyncResultKey = clojure.lang.Keyword.intern((string)null, "sync-result");
        RequestTimeoutKey = clojure.lang.Keyword.intern((string)null, "request-timeout");
        NetworkExceptionKey = clojure.lang.Keyword.intern((string)null, "network-exception");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        ConnectionTimeoutKey = clojure.lang.Keyword.intern((string)null, "connection-timeout");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        NetworkErrorEventKey = clojure.lang.Keyword.intern("design", "f-sync-event->network-error");
        HyperlinkKey = clojure.lang.Keyword.intern((string)null, "hyperlink");
        NetworkBadKey = clojure.lang.Keyword.intern("bridge-view-id", "network-bad");
        MessageKey = clojure.lang.Keyword.intern((string)null, "message");
        StrVar = clojure.lang.RT.@var("clojure.core", "str");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }

    public OnSyncFailFactory() {}

    /// <summary>
    /// Sets msg before withMeta is called, then returns what withMeta gives back, carrying a map
    /// with :line, :column and a nested :source-span; callers should use this returned value.
    /// </summary>
    public override Clojure.IObj invokeTyped(Object msg) {
        SyncFailMessageFn handler = new SyncFailMessageFn();
        handler.msg = msg;
        return ((Clojure.IObj)(Object)handler).withMeta((Clojure.IPersistentMap)(Object)(Clojure.APersistentMap)(Object)Clojure.RT.mapUniqueKeys(new Object[]{OnSyncFailFactory.LineKey, 356, OnSyncFailFactory.ColumnKey, 4, OnSyncFailFactory.SourceSpanKey, (Clojure.APersistentMap)(Object)Clojure.RT.mapUniqueKeys(new Object[]{OnSyncFailFactory.StartLineKey, 356, OnSyncFailFactory.StartColumnKey, 4, OnSyncFailFactory.EndLineKey, 372, OnSyncFailFactory.EndColumnKey, 33})}));
    }

    public override Object invoke(Object msg) {
        return this.invokeTyped(msg);
    }

    /// <summary>
    /// Only the one-argument form taking the prefix is declared.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
