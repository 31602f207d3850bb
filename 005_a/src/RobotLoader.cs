/// <summary>
/// Loads the robot namespace. The namespace-setup step runs first so that every later expression is
/// evaluated against that namespace; the numbered expressions then run in order, so later
/// definitions can refer to earlier ones.
/// </summary>
public static class RobotLoader {
    public static void Initialize() {
        // Must precede the eval calls: it switches into the namespace and records it as loaded.
        a.gd_expr_3.Run();
        a.gd.robot_expr_1.eval();
        a.gd.robot_expr_2.eval();
        a.gd.robot_expr_3.eval();
        a.gd.robot_expr_4.eval();
        a.gd.robot_expr_5.eval();
        a.gd.robot_expr_6.eval();
        a.gd.robot_expr_7.eval();
        a.gd.robot_expr_8.eval();
        a.gd.robot_expr_9.eval();
        a.gd.robot_expr_10.eval();
        a.gd.robot_expr_11.eval();
        a.gd.robot_expr_12.eval();
        a.gd.robot_expr_13.eval();
        a.gd.robot_expr_14.eval();
        a.gd.robot_expr_15.eval();
        a.gd.robot_expr_16.eval();
        a.gd.robot_expr_17.eval();
        a.gd.robot_expr_18.eval();
        a.gd.robot_expr_19.eval();
        a.gd.robot_expr_20.eval();
        a.gd.robot_expr_21.eval();
        a.gd.robot_expr_22.eval();
        a.gd.robot_expr_23.eval();
        a.gd.robot_expr_24.eval();
        a.gd.robot_expr_25.eval();
        a.gd.robot_expr_26.eval();
        a.gd.robot_expr_27.eval();
        a.gd.robot_expr_28.eval();
        a.gd.robot_expr_29.eval();
        a.gd.robot_expr_30.eval();
        a.gd.robot_expr_31.eval();
    }
}
