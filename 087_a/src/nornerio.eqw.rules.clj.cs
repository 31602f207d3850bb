/// <summary>
/// Loads the nornerio.eqw.rules definitions by running each eval step in a fixed order. eqw_expr_7
/// first switches to that namespace, refers clojure.core and registers the lib; then rules_expr_0
/// onward bind the vars. The order matters because the bound function objects look up var roots
/// such as update-map-vals and dig-combi-&gt;multplier when they are called.
/// </summary>
public static class RulesBootstrap {
    /// <summary>
    /// Each call runs every step again, and the bindRoot steps then replace the var roots with new
    /// instances.
    /// </summary>
    public static void Initialize() {
        global::nornerio.eqw_expr_7.eval();
        global::nornerio.eqw.rules_expr_0.eval();
        global::nornerio.eqw.rules_expr_1.eval();
        global::nornerio.eqw.rules_expr_2.eval();
        global::nornerio.eqw.rules_expr_3.eval();
        global::nornerio.eqw.rules_expr_4.eval();
        global::nornerio.eqw.rules_expr_5.eval();
        global::nornerio.eqw.rules_expr_6.eval();
        global::nornerio.eqw.rules_expr_7.eval();
        global::nornerio.eqw.rules_expr_8.eval();
        global::nornerio.eqw.rules_expr_9.eval();
        global::nornerio.eqw.rules_expr_10.eval();
        global::nornerio.eqw.rules_expr_11.eval();
        global::nornerio.eqw.rules_expr_12.eval();
        global::nornerio.eqw.rules_expr_13.eval();
        global::nornerio.eqw.rules_expr_14.eval();
        global::nornerio.eqw.rules_expr_15.eval();
        global::nornerio.eqw.rules_expr_16.eval();
        global::nornerio.eqw.rules_expr_17.eval();
        global::nornerio.eqw.rules_expr_18.eval();
        global::nornerio.eqw.rules_expr_19.eval();
        global::nornerio.eqw.rules_expr_20.eval();
        global::nornerio.eqw.rules_expr_21.eval();
        global::nornerio.eqw.rules_expr_22.eval();
        global::nornerio.eqw.rules_expr_23.eval();
        global::nornerio.eqw.rules_expr_24.eval();
        global::nornerio.eqw.rules_expr_25.eval();
        global::nornerio.eqw.rules_expr_26.eval();
        global::nornerio.eqw.rules_expr_27.eval();
        global::nornerio.eqw.rules_expr_28.eval();
        global::nornerio.eqw.rules_expr_29.eval();
        global::nornerio.eqw.rules_expr_30.eval();
        global::nornerio.eqw.rules_expr_31.eval();
    }
}
