/// <summary>
/// Evaluates the namespace setup first, then the three basic-ws expressions in this fixed order.
/// </summary>
public static class Startup {
    public static void Initialize() {
        nornerio.integrated_client_expr_12.eval();
        nornerio.data_sync.sync_source.basic_ws_expr_1.eval();
        nornerio.data_sync.sync_source.basic_ws_expr_2.eval();
        nornerio.data_sync.sync_source.basic_ws_expr_3.eval();
    }
}
