using Magic;
/// <summary>
/// Runs the namespace setup and binds each rule function in a fixed order; expr_0 must come first
/// because it switches into the namespace and loads the required libraries before any var is bound.
/// </summary>
public static class Bootstrapper {
    public static void Initialize() {
        // Everything after this assumes the current namespace and its required aliases already
        // exist.
        a.eqw_expr_0.Evaluate();
        a.eqw.bidding_expr_1.Evaluate();
        a.eqw.bidding_expr_2.Evaluate();
        a.eqw.bidding_expr_3.Evaluate();
        a.eqw.bidding_expr_4.Evaluate();
        a.eqw.bidding_expr_5.Evaluate();
        a.eqw.bidding_expr_6.Evaluate();
        a.eqw.bidding_expr_7.Evaluate();
        a.eqw.bidding_expr_8.Evaluate();
        a.eqw.bidding_expr_9.Evaluate();
        a.eqw.bidding_expr_10.Evaluate();
        // The Register and Reserve calls alternate pairwise; keep each pair adjacent so a
        // registration is followed by its matching step.
        a.eqw.bidding_expr_11.Register();
        a.eqw.bidding_expr_12.Reserve();
        a.eqw.bidding_expr_13.Register();
        a.eqw.bidding_expr_14.Reserve();
        a.eqw.bidding_expr_15.Register();
        a.eqw.bidding_expr_16.Reserve();
        a.eqw.bidding_expr_17.Register();
        a.eqw.bidding_expr_18.Reserve();
        a.eqw.bidding_expr_19.Register();
        a.eqw.bidding_expr_20.Reserve();
        a.eqw.bidding_expr_21.Register();
        a.eqw.bidding_expr_22.Reserve();
        a.eqw.bidding_expr_23.Register();
        a.eqw.bidding_expr_24.Reserve();
        // The eval steps run after all Evaluate and Register steps, so any of them may rely on the
        // rule vars already having roots.
        a.eqw.bidding_expr_25.eval();
        a.eqw.bidding_expr_26.eval();
        a.eqw.bidding_expr_27.eval();
        a.eqw.bidding_expr_28.eval();
        a.eqw.bidding_expr_29.eval();
        a.eqw.bidding_expr_30.eval();
        a.eqw.bidding_expr_31.eval();
        a.eqw.bidding_expr_32.eval();
        a.eqw.bidding_expr_33.eval();
        a.eqw.bidding_expr_34.eval();
        a.eqw.bidding_expr_35.eval();
        a.eqw.bidding_expr_36.eval();
        a.eqw.bidding_expr_37.eval();
        a.eqw.bidding_expr_38.eval();
        a.eqw.bidding_expr_39.eval();
        a.eqw.bidding_expr_40.eval();
        a.eqw.bidding_expr_41.eval();
        a.eqw.bidding_expr_42.eval();
        a.eqw.bidding_expr_43.eval();
        a.eqw.bidding_expr_44.eval();
        a.eqw.bidding_expr_45.eval();
        a.eqw.bidding_expr_46.eval();
        a.eqw.bidding_expr_47.eval();
        a.eqw.bidding_expr_48.eval();
        a.eqw.bidding_expr_49.eval();
        a.eqw.bidding_expr_50.eval();
        a.eqw.bidding_expr_51.eval();
        a.eqw.bidding_expr_52.eval();
        a.eqw.bidding_expr_53.eval();
        a.eqw.bidding_expr_54.eval();
        a.eqw.bidding_expr_55.eval();
        a.eqw.bidding_expr_56.eval();
        a.eqw.bidding_expr_57.eval();
        a.eqw.bidding_expr_58.eval();
        a.eqw.bidding_expr_59.eval();
        a.eqw.bidding_expr_60.eval();
        a.eqw.bidding_expr_61.eval();
    }
}
