/*
 * Keeps the keywords and var handles used by a variadic fn object and adapts its entry points. The
 * static constructor fills every static field once, when the type is first touched, so all
 * instances share them. doInvoke then takes RestFn's split of the arguments, config first and the
 * rest as a seq, and passes both to invokeTyped. HasArity and getRequiredArity tell the runtime
 * that one argument is required and more are allowed.
 */
using clojure.lang;

public partial class DataSyncSystemMap : RestFn
{
    /// <summary>
    /// A static constructor runs once, before the first instance is made or a static field is read,
    /// so no method can see these fields null.
    /// </summary>
    static DataSyncSystemMap()
    {
        // The op keywords are namespaced under raw-op-id, while the others are unqualified, so
        // lookups must use the same namespace.
        StopDataSyncOpKey = Keyword.intern("raw-op-id", "stop-data-sync");
        // Keyword.intern returns the one shared instance for a given namespace and name, so map
        // lookups with these keys match the same keywords read elsewhere.
        DbKvKey = Keyword.intern(null, "db-kv");
        DataSyncRespOpKey = Keyword.intern("raw-op-id", "data-sync-resp");
        FReqTemplateKey = Keyword.intern(null, "f-req-template");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EffectFnsKey = Keyword.intern(null, "effect-fns");
        FTokenKey = Keyword.intern(null, "f-token");
        EndColumnKey = Keyword.intern(null, "end-column");
        SocketTimeoutKey = Keyword.intern(null, "socket-timeout");
        ConnectionRequestTimeoutKey = Keyword.intern(null, "connection-request-timeout");
        FGetDecoderKey = Keyword.intern(null, "f-get-decoder");
        AuthKey = Keyword.intern(null, "auth");
        FGetEncoderKey = Keyword.intern(null, "f-get-encoder");
        ColumnKey = Keyword.intern(null, "column");
        HttpTimeoutKey = Keyword.intern(null, "http-timeout");
        LineKey = Keyword.intern(null, "line");
        ConnectionTimeoutKey = Keyword.intern(null, "connection-timeout");
        FGetSyncConnKey = Keyword.intern(null, "f-get-sync-conn");
        SupportOpKey = Keyword.intern(null, "support-op");
        DataSyncKey = Keyword.intern(null, "data-sync");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        HttpKey = Keyword.intern(null, "http");
        EventFnsKey = Keyword.intern(null, "event-fns");
        FReqToDbConnPathKey = Keyword.intern(null, "f-req->db-conn-path");
        DbTxKey = Keyword.intern(null, "db-tx");
        SupportQueryKey = Keyword.intern(null, "support-query");
        ConnIdKey = Keyword.intern(null, "conn-id");
        OpIdKey = Keyword.intern(null, "op-id");
        FSyncSourceKey = Keyword.intern(null, "f-sync-source");
        SyncConnKey = Keyword.intern(null, "sync-conn");
        StopDataSyncKey = Keyword.intern(null, "stop-data-sync");
        // RT.var finds or creates the var by namespace and name; the fn it holds is read from its
        // root when it is used, not here.
        ContainsVar = RT.var("clojure.core", "contains?");
        // Event and effect functions are resolved by var at type load time. Their namespaces must
        // already be required, which is why LoadNamespaces runs before this class is used.
        StopSyncEventToEffectsVar = RT.var("nornerio.data-sync.event", "stop-sync-event->effects");
        SyncRespEventToSyncEventEffectVar = RT.var("nornerio.data-sync.event", "sync-resp-event->sync-event-effect");
        SyncRespEventToEffectsVar = RT.var("nornerio.data-sync.event", "sync-resp-event->effects");
        StopSyncEffectsVar = RT.var("nornerio.data-sync.effect", "stop-sync-effects");
        FilterVar = RT.var("clojure.core", "filter");
        GetDecoderVar = RT.var("nornerio.data-sync.effect", "get-decoder");
        GetEncoderVar = RT.var("nornerio.data-sync.effect", "get-encoder");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        PartialVar = RT.var("clojure.core", "partial");
        ComposeVar = RT.var("clojure.core", "comp");
        // The fun-map wrapper vars resolve into zalnotia.fun-map.wrapper, which is loaded through
        // the zalnotia.fun-map require.
        CacheWrapperVar = RT.var("zalnotia.fun-map.wrapper", "cache-wrapper");
        ApplyVar = RT.var("clojure.core", "apply");
        SyncEffectsToSyncEventsVar = RT.var("nornerio.data-sync.effect", "sync-effects->sync-events");
        IntoVar = RT.var("clojure.core", "into");
        FirstVar = RT.var("clojure.core", "first");
        TraceWrapperVar = RT.var("zalnotia.fun-map.wrapper", "trace-wrapper");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
        FunWrapperVar = RT.var("zalnotia.fun-map.wrapper", "fun-wrapper");
        FlattenVar = RT.var("clojure.core", "flatten");
    }
    /// <summary>
    /// These are static, so one set of keys and vars serves every instance, and they are assigned
    /// only in the static constructor above.
    /// </summary>
    internal static Keyword StopDataSyncOpKey, DbKvKey, DataSyncRespOpKey, FReqTemplateKey, StartLineKey, SourceSpanKey,
        EffectFnsKey, FTokenKey, EndColumnKey, SocketTimeoutKey, ConnectionRequestTimeoutKey, FGetDecoderKey, AuthKey,
        FGetEncoderKey, ColumnKey, HttpTimeoutKey, LineKey, ConnectionTimeoutKey, FGetSyncConnKey, SupportOpKey,
        DataSyncKey, EndLineKey, StartColumnKey, HttpKey, EventFnsKey, FReqToDbConnPathKey, DbTxKey, SupportQueryKey,
        ConnIdKey, OpIdKey, FSyncSourceKey, SyncConnKey, StopDataSyncKey;
    internal static Var ContainsVar, StopSyncEventToEffectsVar, SyncRespEventToSyncEventEffectVar, SyncRespEventToEffectsVar,
        StopSyncEffectsVar, FilterVar, GetDecoderVar, GetEncoderVar, SeqPredicateVar, MapVar, PartialVar, ComposeVar,
        CacheWrapperVar, ApplyVar, SyncEffectsToSyncEventsVar, IntoVar, FirstVar, TraceWrapperVar, SeqVar, MergeVar,
        FunWrapperVar, FlattenVar;
    /// <summary>
    /// Variadic entry: config is required, and the remaining arguments arrive as a seq, null when
    /// there are none.
    /// </summary>
    public override object doInvoke(object config, object restArgs)
    {
        // restArgs is null when only config was passed, and the cast lets null through, so
        // invokeTyped receives a null seq in that case.
        return invokeTyped(config, (ISeq)restArgs);
    }
    /// <summary>
    /// One required argument, with any number of optional ones after it.
    /// </summary>
    public override bool HasArity(int arity)
    {
        // Zero arguments is the only count refused; 1, 2 or 10 arguments are all accepted.
        if (arity < 1)
            return false;
        return true;
    }
    public override int getRequiredArity()
    {
        // RestFn uses this number to split the arguments: with 3 passed, the first becomes config
        // and the other 2 arrive as a two-element seq.
        return 1;
    }
}
