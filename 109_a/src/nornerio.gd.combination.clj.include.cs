/// <summary>
/// Runs the namespace setup first, then the protocol registration, then each later form in order.
/// Later forms may use vars and the protocol created by earlier ones, so reordering these calls can
/// leave them unbound.
/// </summary>
public static class Bootstrap {
    public static void Initialize() {
        a.gd.robot_expr_0.Evaluate();
        a.gd.combination_expr_2.RegisterProtocol();
        a.gd.combination_expr_3.eval();
        a.gd.combination_expr_4.eval();
        a.gd.combination_expr_5.eval();
        a.gd.combination_expr_6.eval();
        a.gd.combination_expr_7.eval();
        a.gd.combination_expr_8.eval();
        a.gd.combination_expr_9.eval();
        a.gd.combination_expr_10.eval();
        a.gd.combination_expr_11.eval();
        a.gd.combination_expr_12.eval();
        a.gd.combination_expr_13.eval();
        a.gd.combination_expr_14.eval();
        a.gd.combination_expr_15.eval();
        a.gd.combination_expr_16.eval();
        a.gd.combination_expr_17.eval();
        a.gd.combination_expr_18.eval();
        a.gd.combination_expr_19.eval();
        a.gd.combination_expr_20.eval();
        a.gd.combination_expr_21.eval();
        a.gd.combination_expr_22.eval();
        a.gd.combination_expr_23.eval();
        a.gd.combination_expr_24.Register();
        a.gd.combination_expr_25.Register();
        a.gd.combination_expr_26.Register();
    }
}
