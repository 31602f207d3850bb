/// <summary>
/// Runs the namespace's top-level steps one after another in a fixed order. robot_expr_0 goes first
/// because it switches to nornerio.gd.combination, loads its required namespaces and records the
/// library. After that, combination_expr_2 registers the protocol, expressions 3 to 23 are
/// evaluated, and 24 to 26 register. There is no guard or error handling: calling Initialize twice
/// reruns every step, and an exception in one step skips all later steps.
/// </summary>
public static class Bootstrap {
    public static void Initialize() {
        nornerio.gd.robot_expr_0.Evaluate();
        nornerio.gd.combination_expr_2.RegisterProtocol();
        nornerio.gd.combination_expr_3.eval();
        nornerio.gd.combination_expr_4.eval();
        nornerio.gd.combination_expr_5.eval();
        nornerio.gd.combination_expr_6.eval();
        nornerio.gd.combination_expr_7.eval();
        nornerio.gd.combination_expr_8.eval();
        nornerio.gd.combination_expr_9.eval();
        nornerio.gd.combination_expr_10.eval();
        nornerio.gd.combination_expr_11.eval();
        nornerio.gd.combination_expr_12.eval();
        nornerio.gd.combination_expr_13.eval();
        nornerio.gd.combination_expr_14.eval();
        nornerio.gd.combination_expr_15.eval();
        nornerio.gd.combination_expr_16.eval();
        nornerio.gd.combination_expr_17.eval();
        nornerio.gd.combination_expr_18.eval();
        nornerio.gd.combination_expr_19.eval();
        nornerio.gd.combination_expr_20.eval();
        nornerio.gd.combination_expr_21.eval();
        nornerio.gd.combination_expr_22.eval();
        nornerio.gd.combination_expr_23.eval();
        nornerio.gd.combination_expr_24.Register();
        nornerio.gd.combination_expr_25.Register();
        nornerio.gd.combination_expr_26.Register();
    }
}
