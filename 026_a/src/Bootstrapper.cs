/*
 * Runs a fixed series of initialization steps for the eqw namespaces in one pass. It first runs
 * nornerio.eqw_expr_0, then bidding steps 1 to 10 through Evaluate. Steps 11 to 24 follow as
 * alternating Register and Reserve calls, then steps 25 to 61 through eval. Everything runs
 * synchronously on the calling thread in exactly the listed order. Each call to Initialize repeats
 * the whole series.
 */
using Magic;
public static class Bootstrapper {
    /// <summary>
    /// No exception is caught here. A failure in any step leaves every later step unrun and
    /// propagates to the caller.
    /// </summary>
    public static void Initialize() {
        nornerio.eqw_expr_0.Evaluate();
        nornerio.eqw.bidding_expr_1.Evaluate();
        nornerio.eqw.bidding_expr_2.Evaluate();
        nornerio.eqw.bidding_expr_3.Evaluate();
        nornerio.eqw.bidding_expr_4.Evaluate();
        nornerio.eqw.bidding_expr_5.Evaluate();
        nornerio.eqw.bidding_expr_6.Evaluate();
        nornerio.eqw.bidding_expr_7.Evaluate();
        nornerio.eqw.bidding_expr_8.Evaluate();
        nornerio.eqw.bidding_expr_9.Evaluate();
        nornerio.eqw.bidding_expr_10.Evaluate();
        // From step 11 to step 24 the calls alternate: odd-numbered steps use Register and
        // even-numbered steps use Reserve.
        nornerio.eqw.bidding_expr_11.Register();
        nornerio.eqw.bidding_expr_12.Reserve();
        nornerio.eqw.bidding_expr_13.Register();
        nornerio.eqw.bidding_expr_14.Reserve();
        nornerio.eqw.bidding_expr_15.Register();
        nornerio.eqw.bidding_expr_16.Reserve();
        nornerio.eqw.bidding_expr_17.Register();
        nornerio.eqw.bidding_expr_18.Reserve();
        nornerio.eqw.bidding_expr_19.Register();
        nornerio.eqw.bidding_expr_20.Reserve();
        nornerio.eqw.bidding_expr_21.Register();
        nornerio.eqw.bidding_expr_22.Reserve();
        nornerio.eqw.bidding_expr_23.Register();
        nornerio.eqw.bidding_expr_24.Reserve();
        // Steps 25 through 61 use eval rather than Evaluate. They run only after every Register
        // and Reserve step above has completed.
        nornerio.eqw.bidding_expr_25.eval();
        nornerio.eqw.bidding_expr_26.eval();
        nornerio.eqw.bidding_expr_27.eval();
        nornerio.eqw.bidding_expr_28.eval();
        nornerio.eqw.bidding_expr_29.eval();
        nornerio.eqw.bidding_expr_30.eval();
        nornerio.eqw.bidding_expr_31.eval();
        nornerio.eqw.bidding_expr_32.eval();
        nornerio.eqw.bidding_expr_33.eval();
        nornerio.eqw.bidding_expr_34.eval();
        nornerio.eqw.bidding_expr_35.eval();
        nornerio.eqw.bidding_expr_36.eval();
        nornerio.eqw.bidding_expr_37.eval();
        nornerio.eqw.bidding_expr_38.eval();
        nornerio.eqw.bidding_expr_39.eval();
        nornerio.eqw.bidding_expr_40.eval();
        nornerio.eqw.bidding_expr_41.eval();
        nornerio.eqw.bidding_expr_42.eval();
        nornerio.eqw.bidding_expr_43.eval();
        nornerio.eqw.bidding_expr_44.eval();
        nornerio.eqw.bidding_expr_45.eval();
        nornerio.eqw.bidding_expr_46.eval();
        nornerio.eqw.bidding_expr_47.eval();
        nornerio.eqw.bidding_expr_48.eval();
        nornerio.eqw.bidding_expr_49.eval();
        nornerio.eqw.bidding_expr_50.eval();
        nornerio.eqw.bidding_expr_51.eval();
        nornerio.eqw.bidding_expr_52.eval();
        nornerio.eqw.bidding_expr_53.eval();
        nornerio.eqw.bidding_expr_54.eval();
        nornerio.eqw.bidding_expr_55.eval();
        nornerio.eqw.bidding_expr_56.eval();
        nornerio.eqw.bidding_expr_57.eval();
        nornerio.eqw.bidding_expr_58.eval();
        nornerio.eqw.bidding_expr_59.eval();
        nornerio.eqw.bidding_expr_60.eval();
        nornerio.eqw.bidding_expr_61.eval();
    }
}
