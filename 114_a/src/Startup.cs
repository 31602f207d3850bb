/// <summary>
/// Namespace setup must run before the hyperlink handler is registered.
/// </summary>
public static class Startup {
  public static void Initialize() {
    a.integrated_client_expr_18.Execute();
    a.dynamic_ui.submit_opener_expr_0.Register();
  }
}
