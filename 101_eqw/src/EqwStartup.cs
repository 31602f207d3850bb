/// <summary>
/// Evaluates the load steps in a fixed order: nornerio.eqw_expr_5 first, then
/// nornerio.eqw.starting_expr_0 through starting_expr_9 in ascending order.
/// </summary>
public static class EqwStartup {
  public static void Initialize()
  {
  nornerio.eqw_expr_5.eval();
  nornerio.eqw.starting_expr_0.eval();
  nornerio.eqw.starting_expr_1.eval();
  nornerio.eqw.starting_expr_2.eval();
  nornerio.eqw.starting_expr_3.eval();
  nornerio.eqw.starting_expr_4.eval();
  nornerio.eqw.starting_expr_5.eval();
  nornerio.eqw.starting_expr_6.eval();
  nornerio.eqw.starting_expr_7.eval();
  nornerio.eqw.starting_expr_8.eval();
  nornerio.eqw.starting_expr_9.eval();
  }
}
