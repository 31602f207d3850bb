/// <summary>
/// Runs the namespace setup first, then binds each var in order, because later functions look up
/// vars such as data-keys by name when they are called.
/// </summary>
public static class DynamicUiBootstrap
{
  public static void Initialize()
  {
// Switches to the nornerio.dynamic-ui namespace and loads its requirements before any var in it is
// bound.
nornerio.integrated_client_expr_17.eval();
nornerio.dynamic_ui_expr_0.eval();
nornerio.dynamic_ui_expr_1.eval();
nornerio.dynamic_ui_expr_2.eval();
nornerio.dynamic_ui_expr_3.eval();
nornerio.dynamic_ui_expr_4.eval();
nornerio.dynamic_ui_expr_5.eval();
nornerio.dynamic_ui_expr_6.eval();
nornerio.dynamic_ui_expr_7.eval();
nornerio.dynamic_ui_expr_8.eval();
// The five registration steps after expr_8 come after the plain evals, so the functions they
// register are already bound.
nornerio.dynamic_ui_expr_9.InstallSystemMap();
nornerio.dynamic_ui_expr_10.RegisterUiOpener();
nornerio.dynamic_ui_expr_11.RegisterUiCloser();
nornerio.dynamic_ui_expr_12.RegisterEntityOpener();
nornerio.dynamic_ui_expr_13.RegisterEntityCloser();
nornerio.dynamic_ui_expr_14.RegisterUiUpdater();
  }
}
