/*
 * Gives one variadic Clojure function access to the public vars of many namespaces: system-map
 * builders, sync sources, loop-frame helpers and the core functions constantly, concat and apply,
 * plus two keywords. All the references are looked up once when the class initialises and are held
 * in static read-only fields, so later calls can read each var's current root. doInvoke receives
 * every argument packed into one seq and passes it on to invokeTyped. HasArity and
 * getRequiredArity declare that any argument count is accepted, with no fixed parameters before
 * the rest seq.
 */
using System.Collections.Concurrent;
using System.Dynamic;
using clojure.lang;

public partial class ClientSystemMaps : RestFn
{
    /// <summary>
    /// Namespaced keyword :legacy-game-action/event-id; the namespace is part of its identity, so
    /// it is not equal to a plain :event-id.
    /// </summary>
    internal static readonly Keyword LegacyEventIdKeyword;
    internal static readonly Keyword EventFnsKeyword;
    /// <summary>
    /// Each Var is a reference to the var, not a snapshot of its value, so a later redefinition in
    /// that namespace is still visible through this field.
    /// </summary>
    internal static readonly Var DynamicUiSystemMap;
    internal static readonly Var GamePerformSystemMap;
    internal static readonly Var LoopFrameMkSystem;
    internal static readonly Var BasicWsSyncSource;
    internal static readonly Var Constantly;
    internal static readonly Var ReportSyncSource;
    internal static readonly Var RenderRootSystemMap;
    internal static readonly Var DataSyncSystemMap;
    internal static readonly Var IndexerSystemMap;
    internal static readonly Var SetDefaultSystem;
    internal static readonly Var GameServerListSyncSources;
    internal static readonly Var CardGameSystemMap;
    internal static readonly Var Concat;
    internal static readonly Var HeartbeatWsSystemMap;
    internal static readonly Var GameSseSyncSource;
    internal static readonly Var Apply;
    internal static readonly Var DesignSystemMaps;
    internal static readonly Var PerformSystemMap;
    internal static readonly Var GameRecordSource;
    internal static readonly Var EntityRenderSystemMap;
    internal static readonly Var DbContextSystemMap;
    internal static readonly Var PropSyncSource;
    internal static readonly Var LegacyGameSystemMap;
    internal static readonly Var GameSyncSources;
    internal static readonly Var TimerSystemMap;
    internal static readonly Var ServerEventSystemMap;
    internal static readonly Var HyperlinkSystemMap;
    internal static readonly Var GameServerSyncSource;

    /// <summary>
    /// RT.var finds or creates each var by namespace and name, so these lookups do not require the
    /// namespace to have been loaded yet; its vars only get roots once the namespace is required.
    /// </summary>
    static ClientSystemMaps()
    {
        LegacyEventIdKeyword = Keyword.intern("event-id", "legacy-game-action");
        // A null namespace yields the unqualified keyword :event-fns.
        EventFnsKeyword = Keyword.intern((string)null, "event-fns");
        DynamicUiSystemMap = RT.var("nornerio.dynamic-ui", "system-map");
        GamePerformSystemMap = RT.var("nornerio.integrated-client.game-perform", "system-map");
        LoopFrameMkSystem = RT.var("nornerio.loop-frame", "mk-system");
        BasicWsSyncSource = RT.var("nornerio.data-sync.sync-source.basic-ws", "sync-source");
        Constantly = RT.var("clojure.core", "constantly");
        ReportSyncSource = RT.var("nornerio.data-sync.sync-source.report", "sync-source");
        RenderRootSystemMap = RT.var("nornerio.integrated-client.render-root", "system-map");
        DataSyncSystemMap = RT.var("nornerio.data-sync", "system-map");
        IndexerSystemMap = RT.var("nornerio.indexer", "system-map");
        SetDefaultSystem = RT.var("nornerio.loop-frame", "set-default-system!");
        GameServerListSyncSources = RT.var("nornerio.data-sync.sync-source.game-server-list", "sync-sources");
        CardGameSystemMap = RT.var("nornerio.card-game", "system-map");
        Concat = RT.var("clojure.core", "concat");
        HeartbeatWsSystemMap = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "system-map");
        GameSseSyncSource = RT.var("nornerio.data-sync.sync-source.game-sse", "sync-source");
        Apply = RT.var("clojure.core", "apply");
        DesignSystemMaps = RT.var("nornerio.integrated-client.design", "system-maps");
        PerformSystemMap = RT.var("nornerio.perform", "system-map");
        GameRecordSource = RT.var("nornerio.data-sync.sync-source.game-record", "game-record-source");
        EntityRenderSystemMap = RT.var("nornerio.client.entity-render", "system-map");
        DbContextSystemMap = RT.var("nornerio.client.db-context", "system-map");
        PropSyncSource = RT.var("nornerio.data-sync.sync-source.prop", "sync-source");
        LegacyGameSystemMap = RT.var("nornerio.integrated-client.legacy-game", "system-map");
        GameSyncSources = RT.var("nornerio.data-sync.sync-source.game", "sync-sources");
        TimerSystemMap = RT.var("nornerio.perform.timer", "system-map");
        ServerEventSystemMap = RT.var("nornerio.data-sync.sync-source.server-event", "system-map");
        HyperlinkSystemMap = RT.var("nornerio.hyperlink", "system-map");
        GameServerSyncSource = RT.var("nornerio.data-sync.sync-source.game-server", "sync-source");
    }

    public ClientSystemMaps()
    {
    }

    /// <summary>
    /// RestFn calls this with all arguments gathered into one seq; with no arguments that seq can
    /// be null, and the cast lets null through.
    /// </summary>
    public override object doInvoke(object args)
    {
        return this.invokeTyped((ISeq)args);
    }

    public override bool HasArity(int arity)
    {
        {
            // Any non-negative count matches, because with zero required parameters every argument
            // lands in the rest seq.
            if (arity >= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Zero fixed parameters, so RestFn packs every argument into the seq handed to doInvoke.
    /// </summary>
    public override int getRequiredArity()
    {
        return 0;
    }
}
