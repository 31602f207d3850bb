/*
 * Loads the ws namespace, defines ex-message, then registers the :websocket sync-request method,
 * in that order.
 */
using clojure.lang;

public static class Bootstrap {
    public static void Initialize() {
        nornerio.integrated_client_expr_7.Evaluate();
        nornerio.data_sync.effect.protocol.ws_expr_0.eval();
        nornerio.data_sync.effect.protocol.ws_expr_1.Evaluate();
    }
}
