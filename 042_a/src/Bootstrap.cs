/*
 * Runs the game-record namespace setup first, then three more setup calls, two of which register
 * the sync-response effect handlers.
 */
using clojure.lang;
using nornerio.data_sync.sync_source;

public static class Bootstrap
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_15.Apply();
        game_record_expr_0.eval();
        game_record_expr_1.Apply();
        game_record_expr_2.Apply();
    }
}
