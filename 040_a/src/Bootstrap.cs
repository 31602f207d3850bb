public static class Bootstrap
{
    public static void Initialize()
    {
        // The namespace must be entered and marked loaded before any server_event step interns
        // vars in it, so this call stays first.
        a.integrated_client_expr_29.eval();
        a.data_sync.sync_source.server_event_expr_0.eval();
        a.data_sync.sync_source.server_event_expr_1.eval();
        a.data_sync.sync_source.server_event_expr_2.eval();
        a.data_sync.sync_source.server_event_expr_3.eval();
        a.data_sync.sync_source.server_event_expr_4.eval();
        a.data_sync.sync_source.server_event_expr_5.eval();
        a.data_sync.sync_source.server_event_expr_6.eval();
        a.data_sync.sync_source.server_event_expr_7.eval();
    }
}
