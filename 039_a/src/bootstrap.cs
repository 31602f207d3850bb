using clojure.lang;
/// <summary>
/// Runs the namespace setup before the forms that look up vars in it; http_expr_2 registers the
/// handler, so it must come after the vars it resolves exist.
/// </summary>
public static class Bootstrap {
  public static void Initialize(){
    a.integrated_client_expr_5.Evaluate();
    a.data_sync.effect.protocol.http_expr_0.eval();
    a.data_sync.effect.protocol.http_expr_1.eval();
    a.data_sync.effect.protocol.http_expr_2.Evaluate();
  }
}
