/*
 * Initialize evaluates one design expression, then sync-after-queue expressions 0, 1 and 2, in
 * that order. Nothing guards against repeat calls, so each call evaluates all four again.
 */
using nornerio.integrated_client;
using Clojure = clojure.lang;

public static class SyncQueueInitializer {
    public static void Initialize() {
        
        nornerio.integrated_client.design_expr_11.Evaluate();
        
        nornerio.integrated_client.design.game.sync_after_queue_expr_0.eval();
        
        nornerio.integrated_client.design.game.sync_after_queue_expr_1.eval();
        
        nornerio.integrated_client.design.game.sync_after_queue_expr_2.eval();
    }
}
