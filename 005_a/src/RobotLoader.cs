/// <summary>
/// Sets up the nornerio.gd.robot namespace by running its top-level steps in a fixed order.
/// gd_expr_3.Run switches into the namespace, sets its :doc metadata, refers and requires its
/// libraries and records it in *loaded-libs*. robot_expr_1 through robot_expr_31 are then evaluated
/// one after another in numeric order.
/// </summary>
public static class RobotLoader {
    public static void Initialize() {
        // Runs before every robot_expr eval, so the namespace and its required libraries are
        // already set up when they run.
        nornerio.gd_expr_3.Run();
        nornerio.gd.robot_expr_1.eval();
        nornerio.gd.robot_expr_2.eval();
        nornerio.gd.robot_expr_3.eval();
        nornerio.gd.robot_expr_4.eval();
        nornerio.gd.robot_expr_5.eval();
        nornerio.gd.robot_expr_6.eval();
        nornerio.gd.robot_expr_7.eval();
        nornerio.gd.robot_expr_8.eval();
        nornerio.gd.robot_expr_9.eval();
        nornerio.gd.robot_expr_10.eval();
        nornerio.gd.robot_expr_11.eval();
        nornerio.gd.robot_expr_12.eval();
        nornerio.gd.robot_expr_13.eval();
        nornerio.gd.robot_expr_14.eval();
        nornerio.gd.robot_expr_15.eval();
        nornerio.gd.robot_expr_16.eval();
        nornerio.gd.robot_expr_17.eval();
        nornerio.gd.robot_expr_18.eval();
        nornerio.gd.robot_expr_19.eval();
        nornerio.gd.robot_expr_20.eval();
        nornerio.gd.robot_expr_21.eval();
        nornerio.gd.robot_expr_22.eval();
        nornerio.gd.robot_expr_23.eval();
        nornerio.gd.robot_expr_24.eval();
        nornerio.gd.robot_expr_25.eval();
        nornerio.gd.robot_expr_26.eval();
        nornerio.gd.robot_expr_27.eval();
        nornerio.gd.robot_expr_28.eval();
        nornerio.gd.robot_expr_29.eval();
        nornerio.gd.robot_expr_30.eval();
        nornerio.gd.robot_expr_31.eval();
    }
}
