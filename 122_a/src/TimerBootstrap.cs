/// <summary>
/// Runs the timer namespace setup first, then each timer definition step in order, so that vars are
/// bound before later steps read them.
/// </summary>
public static class TimerBootstrap {
    public static void Initialize() {
        nornerio.integrated_client_expr_28.eval();
        nornerio.perform.timer_expr_0.eval();
        nornerio.perform.timer_expr_1.eval();
        nornerio.perform.timer_expr_2.eval();
        nornerio.perform.timer_expr_3.eval();
        nornerio.perform.timer_expr_4.eval();
        nornerio.perform.timer_expr_5.eval();
        nornerio.perform.timer_expr_6.eval();
    }
}
