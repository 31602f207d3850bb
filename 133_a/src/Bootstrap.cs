/// <summary>
/// Runs the namespace's top-level forms in a fixed order; the first switches into the namespace,
/// and later forms can depend on specs and vars defined by earlier ones, so reordering these calls
/// can break loading.
/// </summary>
public static class Bootstrap {
    public static void Initialize() {
        // Must run first, because every later form is evaluated inside the namespace this call
        // enters.
        a.prop_expr_1.eval();
        a.prop.operations_expr_2.eval();
        a.prop.operations_expr_3.eval();
        a.prop.operations_expr_4.eval();
        a.prop.operations_expr_5.eval();
        a.prop.operations_expr_6.eval();
        a.prop.operations_expr_7.eval();
        a.prop.operations_expr_8.eval();
        a.prop.operations_expr_9.eval();
        a.prop.operations_expr_10.eval();
        a.prop.operations_expr_11.eval();
        a.prop.operations_expr_12.eval();
        a.prop.operations_expr_13.eval();
        a.prop.operations_expr_14.eval();
        a.prop.operations_expr_15.eval();
        a.prop.operations_expr_16.eval();
        a.prop.operations_expr_17.eval();
        a.prop.operations_expr_18.eval();
        a.prop.operations_expr_19.Evaluate();
        a.prop.operations_expr_20.Evaluate();
        a.prop.operations_expr_21.Evaluate();
        a.prop.operations_expr_22.Evaluate();
        a.prop.operations_expr_23.eval();
        a.prop.operations_expr_24.Evaluate();
        a.prop.operations_expr_25.Evaluate();
        a.prop.operations_expr_26.Evaluate();
        a.prop.operations_expr_27.eval();
        a.prop.operations_expr_28.eval();
        a.prop.operations_expr_29.eval();
        a.prop.operations_expr_30.eval();
        a.prop.operations_expr_31.eval();
        a.prop.operations_expr_32.eval();
        a.prop.operations_expr_33.eval();
        a.prop.operations_expr_34.eval();
        a.prop.operations_expr_35.eval();
        a.prop.operations_expr_36.eval();
        a.prop.operations_expr_37.eval();
        a.prop.operations_expr_38.eval();
        a.prop.operations_expr_39.eval();
        a.prop.operations_expr_40.eval();
        a.prop.operations_expr_41.eval();
        a.prop.operations_expr_42.eval();
        a.prop.operations_expr_43.eval();
        a.prop.operations_expr_44.eval();
        a.prop.operations_expr_45.eval();
        a.prop.operations_expr_46.eval();
        a.prop.operations_expr_47.eval();
        a.prop.operations_expr_48.eval();
        a.prop.operations_expr_49.eval();
        a.prop.operations_expr_50.eval();
        a.prop.operations_expr_51.eval();
        a.prop.operations_expr_52.eval();
    }
}
