/// <summary>
/// Loads the namespace's top-level forms by calling, in a fixed sequence, the static eval or
/// Evaluate method of prop_expr_1 and then of operations_expr_2 through operations_expr_52. Return
/// values are not used, and the two method names are both called with no arguments. Several of
/// these classes register clojure.spec definitions in which one keyword is defined through another,
/// for example :target/user through :user/name. Because of this, moving a call can change which
/// definitions already exist when a later one runs. If any call throws, Initialize stops there and
/// the remaining forms are not run.
/// </summary>
public static class Bootstrap {
    public static void Initialize() {
        nornerio.prop_expr_1.eval();
        nornerio.prop.operations_expr_2.eval();
        nornerio.prop.operations_expr_3.eval();
        nornerio.prop.operations_expr_4.eval();
        nornerio.prop.operations_expr_5.eval();
        nornerio.prop.operations_expr_6.eval();
        nornerio.prop.operations_expr_7.eval();
        nornerio.prop.operations_expr_8.eval();
        nornerio.prop.operations_expr_9.eval();
        nornerio.prop.operations_expr_10.eval();
        nornerio.prop.operations_expr_11.eval();
        nornerio.prop.operations_expr_12.eval();
        nornerio.prop.operations_expr_13.eval();
        nornerio.prop.operations_expr_14.eval();
        nornerio.prop.operations_expr_15.eval();
        nornerio.prop.operations_expr_16.eval();
        nornerio.prop.operations_expr_17.eval();
        nornerio.prop.operations_expr_18.eval();
        nornerio.prop.operations_expr_19.Evaluate();
        nornerio.prop.operations_expr_20.Evaluate();
        nornerio.prop.operations_expr_21.Evaluate();
        nornerio.prop.operations_expr_22.Evaluate();
        nornerio.prop.operations_expr_23.eval();
        nornerio.prop.operations_expr_24.Evaluate();
        nornerio.prop.operations_expr_25.Evaluate();
        nornerio.prop.operations_expr_26.Evaluate();
        nornerio.prop.operations_expr_27.eval();
        nornerio.prop.operations_expr_28.eval();
        nornerio.prop.operations_expr_29.eval();
        nornerio.prop.operations_expr_30.eval();
        nornerio.prop.operations_expr_31.eval();
        nornerio.prop.operations_expr_32.eval();
        nornerio.prop.operations_expr_33.eval();
        nornerio.prop.operations_expr_34.eval();
        nornerio.prop.operations_expr_35.eval();
        nornerio.prop.operations_expr_36.eval();
        nornerio.prop.operations_expr_37.eval();
        nornerio.prop.operations_expr_38.eval();
        nornerio.prop.operations_expr_39.eval();
        nornerio.prop.operations_expr_40.eval();
        nornerio.prop.operations_expr_41.eval();
        nornerio.prop.operations_expr_42.eval();
        nornerio.prop.operations_expr_43.eval();
        nornerio.prop.operations_expr_44.eval();
        nornerio.prop.operations_expr_45.eval();
        nornerio.prop.operations_expr_46.eval();
        nornerio.prop.operations_expr_47.eval();
        nornerio.prop.operations_expr_48.eval();
        nornerio.prop.operations_expr_49.eval();
        nornerio.prop.operations_expr_50.eval();
        nornerio.prop.operations_expr_51.eval();
        nornerio.prop.operations_expr_52.eval();
    }
}
