using clojure.lang;

public partial class ClientSystemMaps
{
    /// <summary>
    /// mk-system: the loop-frame system of every system map of the client (the frame's, the data
    /// sync over all sync sources, the games', the design's) and the C# contexts, made the default
    /// system.
    /// </summary>
    public object invokeTyped(ISeq contexts)
    {
        object syncSources = RT.vector(new object[] {
            BasicWsSyncSource.getRawRoot(), ReportSyncSource.getRawRoot(), GameServerSyncSource.getRawRoot(),
            GameSseSyncSource.getRawRoot(), PropSyncSource.getRawRoot(), GameServerListSyncSources.getRawRoot(),
            GameSyncSources.getRawRoot(), GameRecordSource.getRawRoot() });
        // The db context's fun-map goes first: the merge keeps the first map's type, so every computed
        // entry stays computed on the system.
        object systemMaps = RT.vector(new object[] {
            DbContextSystemMap.getRawRoot(), ((IFn)DataSyncSystemMap.getRawRoot()).invoke(syncSources),
            HeartbeatWsSystemMap.getRawRoot(), ServerEventSystemMap.getRawRoot(), HyperlinkSystemMap.getRawRoot(),
            IndexerSystemMap.getRawRoot(), EntityRenderSystemMap.getRawRoot(),
            DynamicUiSystemMap.getRawRoot(), PerformSystemMap.getRawRoot(), TimerSystemMap.getRawRoot(),
            CardGameSystemMap.getRawRoot(), LegacyGameSystemMap.getRawRoot(), GamePerformSystemMap.getRawRoot(),
            RenderRootSystemMap.getRawRoot(),
            // The legacy games' actions are C#'s to handle: the Clojure side answers them with nothing.
            RT.mapUniqueKeys(EventFnsKeyword, RT.mapUniqueKeys(LegacyEventIdKeyword, ((IFn)Constantly.getRawRoot()).invoke(null))) });
        object system = ((IFn)Apply.getRawRoot()).invoke(LoopFrameMkSystem.getRawRoot(), ((IFn)Concat.getRawRoot()).invoke(systemMaps, DesignSystemMaps.getRawRoot(), contexts));
        ((IFn)SetDefaultSystem.getRawRoot()).invoke(system);
        return system;
    }
}

/// <summary>
/// The root of the UI ReactUI renders: the design's dynamic UIs.
/// </summary>
public class UiRootFn : AFunction
{
    internal static readonly Var DynamicUiRoot = RT.var("nornerio.integrated-client.design", "dynamic-ui-root");

    public override object invoke()
    {
        return RT.vector(DynamicUiRoot.getRawRoot());
    }

    public override bool HasArity(int arity)
    {
        return arity == 0;
    }
}

namespace nornerio
{
    public static class integrated_client_expr_36
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client", "mk-system");
            v.bindRoot(new ClientSystemMaps());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "&"), Symbol.intern(null, "contexts")) }), Keyword.intern(null, "doc"), "The client's loop-frame system over the C# contexts, made the default system."));
        }
    }

    public static class integrated_client_expr_37
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client", "ui-root");
            v.bindRoot(new UiRootFn());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector() }), Keyword.intern(null, "doc"), "The root UI component."));
        }
    }
}
