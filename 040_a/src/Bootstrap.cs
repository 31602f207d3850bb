/// <summary>
/// Runs each load step once, in order. The namespace is entered and clojure.edn required first, and
/// the multimethod is created before any method is added to it.
/// </summary>
public static class Bootstrap
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_29.eval();
        nornerio.data_sync.sync_source.server_event_expr_0.eval();
        nornerio.data_sync.sync_source.server_event_expr_1.eval();
        nornerio.data_sync.sync_source.server_event_expr_2.eval();
        nornerio.data_sync.sync_source.server_event_expr_3.eval();
        nornerio.data_sync.sync_source.server_event_expr_4.eval();
        nornerio.data_sync.sync_source.server_event_expr_5.eval();
        nornerio.data_sync.sync_source.server_event_expr_6.eval();
        nornerio.data_sync.sync_source.server_event_expr_7.eval();
    }
}
