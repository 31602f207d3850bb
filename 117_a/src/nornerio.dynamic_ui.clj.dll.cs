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
a.integrated_client_expr_17.eval();
a.dynamic_ui_expr_0.eval();
a.dynamic_ui_expr_1.eval();
a.dynamic_ui_expr_2.eval();
a.dynamic_ui_expr_3.eval();
a.dynamic_ui_expr_4.eval();
a.dynamic_ui_expr_5.eval();
a.dynamic_ui_expr_6.eval();
a.dynamic_ui_expr_7.eval();
a.dynamic_ui_expr_8.eval();
// The five registration steps after expr_8 come after the plain evals, so the functions they
// register are already bound.
a.dynamic_ui_expr_9.InstallSystemMap();
a.dynamic_ui_expr_10.RegisterUiOpener();
a.dynamic_ui_expr_11.RegisterUiCloser();
a.dynamic_ui_expr_12.RegisterEntityOpener();
a.dynamic_ui_expr_13.RegisterEntityCloser();
a.dynamic_ui_expr_14.RegisterUiUpdater();
  }
}
