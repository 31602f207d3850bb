/// <summary>
/// Runs a fixed sequence of evaluations: integrated_client_expr_23 first, then legacy_game_expr_1
/// through legacy_game_expr_40 in numeric order, and finally DefineSystemMap on
/// legacy_game_expr_41. The calls run one after another on the caller's thread, and Initialize
/// returns nothing. An exception from any step propagates at once, so the steps after it never run.
/// There is no guard against a second call, so calling Initialize again repeats every evaluation
/// from the start.
/// </summary>
public static class ClientBootstrap {
  public static void Initialize() {
    // Keep the calls in this order unless it is known that the evaluations do not depend on one
    // another, because each one takes effect before the next starts.
    nornerio.integrated_client_expr_23.eval();
    nornerio.integrated_client.legacy_game_expr_1.eval();
    nornerio.integrated_client.legacy_game_expr_2.eval();
    nornerio.integrated_client.legacy_game_expr_3.eval();
    nornerio.integrated_client.legacy_game_expr_4.eval();
    nornerio.integrated_client.legacy_game_expr_5.eval();
    nornerio.integrated_client.legacy_game_expr_6.eval();
    nornerio.integrated_client.legacy_game_expr_7.eval();
    nornerio.integrated_client.legacy_game_expr_8.eval();
    nornerio.integrated_client.legacy_game_expr_9.eval();
    nornerio.integrated_client.legacy_game_expr_10.eval();
    nornerio.integrated_client.legacy_game_expr_11.eval();
    nornerio.integrated_client.legacy_game_expr_12.eval();
    nornerio.integrated_client.legacy_game_expr_13.eval();
    nornerio.integrated_client.legacy_game_expr_14.eval();
    nornerio.integrated_client.legacy_game_expr_15.eval();
    nornerio.integrated_client.legacy_game_expr_16.eval();
    nornerio.integrated_client.legacy_game_expr_17.eval();
    nornerio.integrated_client.legacy_game_expr_18.eval();
    nornerio.integrated_client.legacy_game_expr_19.eval();
    nornerio.integrated_client.legacy_game_expr_20.eval();
    nornerio.integrated_client.legacy_game_expr_21.eval();
    nornerio.integrated_client.legacy_game_expr_22.eval();
    nornerio.integrated_client.legacy_game_expr_23.eval();
    nornerio.integrated_client.legacy_game_expr_24.eval();
    nornerio.integrated_client.legacy_game_expr_25.eval();
    nornerio.integrated_client.legacy_game_expr_26.eval();
    nornerio.integrated_client.legacy_game_expr_27.eval();
    nornerio.integrated_client.legacy_game_expr_28.eval();
    nornerio.integrated_client.legacy_game_expr_29.eval();
    nornerio.integrated_client.legacy_game_expr_30.eval();
    nornerio.integrated_client.legacy_game_expr_31.eval();
    nornerio.integrated_client.legacy_game_expr_32.eval();
    nornerio.integrated_client.legacy_game_expr_33.eval();
    nornerio.integrated_client.legacy_game_expr_34.eval();
    nornerio.integrated_client.legacy_game_expr_35.eval();
    nornerio.integrated_client.legacy_game_expr_36.eval();
    nornerio.integrated_client.legacy_game_expr_37.eval();
    nornerio.integrated_client.legacy_game_expr_38.eval();
    nornerio.integrated_client.legacy_game_expr_39.eval();
    nornerio.integrated_client.legacy_game_expr_40.eval();
    // This step calls DefineSystemMap rather than eval and runs only after all forty legacy_game
    // evaluations above it have returned.
    nornerio.integrated_client.legacy_game_expr_41.DefineSystemMap();
  }
}
