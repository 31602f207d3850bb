/// <summary>
/// Runs namespace setup before `Register` looks up the `open-hyperlink` multimethod that the setup
/// loads.
/// </summary>
public static class Startup {
  public static void Initialize() {
    nornerio.integrated_client_expr_18.Execute();
    nornerio.dynamic_ui.submit_opener_expr_0.Register();
  }
}
