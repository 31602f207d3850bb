using clojure.lang;

public partial class DataSyncSystemMap
{
    /// <summary>
    /// (system-map sync-sources & {:keys [http-timeout]}): the data-sync part of a loop-frame
    /// system. sync-sources (a source, or collections of them) are flattened; the first source
    /// whose :support-op holds an op carries it, its entries worked out against the system (a
    /// source's :servers may be an fnk of the db). A source's own :system-map entries go in beside
    /// the data-sync ones, its :event-fns and :effect-fns joined with theirs.
    /// </summary>
    public object invokeTyped(object config, ISeq restArgs)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(restArgs);
        object opts = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(restArgs)) : restArgs;
        // The delegate's own defaults (10 s) unless the caller gives others.
        object httpTimeout = RT.get(opts, HttpTimeoutKey, RT.mapUniqueKeys(ConnectionTimeoutKey, 10000L, ConnectionRequestTimeoutKey, 10000L, SocketTimeoutKey, 10000L));
        object sources = ((IFn)FlattenVar.getRawRoot()).invoke(RT.vector(config));
        FirstSupportOpSource firstSource = new FirstSupportOpSource();
        firstSource.sources = sources;
        IPersistentMap sysMap = (IPersistentMap)RT.mapUniqueKeys(
            FReqToDbConnPathKey, new SyncConnSelector(),
            FGetSyncConnKey, Fnk(new DbConnPathComposer(), new DbConnPathAndKvSelector()),
            FTokenKey, Fnk(new AuthKeyLookupFactory(), new DbKvSelector()),
            DbTxKey, Fnk(new DbTxEffectRunner(), new EffectFnsSelector()),
            FSyncSourceKey, ((IFn)TraceWrapperVar.getRawRoot()).invoke(((IFn)FunWrapperVar.getRawRoot()).invoke(new SyncSourceOfSystem { FirstSource = firstSource }), null),
            FReqTemplateKey, ((IFn)PartialVar.getRawRoot()).invoke(MergeVar.getRawRoot(), httpTimeout),
            FGetEncoderKey, GetEncoderVar.getRawRoot(),
            FGetDecoderKey, GetDecoderVar.getRawRoot(),
            HttpTimeoutKey, httpTimeout,
            EventFnsKey, RT.mapUniqueKeys(DataSyncRespOpKey, new DataSyncRespEventFn(), StopDataSyncOpKey, StopSyncEventToEffectsVar.getRawRoot()),
            EffectFnsKey, RT.mapUniqueKeys(DataSyncKey, SyncEffectsToSyncEventsVar.getRawRoot(), StopDataSyncKey, StopSyncEffectsVar.getRawRoot()));
        for (ISeq s = RT.seq(sources); s != null; s = s.next())
        {
            object more = RT.get(s.first(), SystemMapKey);
            for (ISeq e = RT.seq(more); e != null; e = e.next())
            {
                IMapEntry entry = (IMapEntry)e.first();
                object v = entry.key() == (object)EventFnsKey || entry.key() == (object)EffectFnsKey
                    ? ((IFn)MergeVar.getRawRoot()).invoke(RT.get(sysMap, entry.key()), entry.val())
                    : entry.val();
                sysMap = (IPersistentMap)RT.assoc(sysMap, entry.key(), v);
            }
        }
        return sysMap;
    }

    internal static readonly Keyword SystemMapKey = Keyword.intern(null, "system-map");

    /// <summary>
    /// (fnk [deps] body) as fun-map expands it: body read from the map, cached on the values deps
    /// picks from it.
    /// </summary>
    static object Fnk(IFn body, IFn deps)
    {
        return ((IFn)CacheWrapperVar.getRawRoot()).invoke(((IFn)TraceWrapperVar.getRawRoot()).invoke(((IFn)FunWrapperVar.getRawRoot()).invoke(body), null), deps);
    }
}
