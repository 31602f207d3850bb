/*
 * Runs the namespace setup, binds exp->data and data->result, then registers the :http
 * sync-request handler, in that order.
 */
using clojure.lang;
public static class Bootstrap {
  public static void Initialize(){
    nornerio.integrated_client_expr_5.Evaluate();
    nornerio.data_sync.effect.protocol.http_expr_0.eval();
    nornerio.data_sync.effect.protocol.http_expr_1.eval();
    nornerio.data_sync.effect.protocol.http_expr_2.Evaluate();
  }
}
