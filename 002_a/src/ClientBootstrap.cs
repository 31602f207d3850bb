/// <summary>
/// Runs the namespace's top-level forms in file order. The namespace switch and requires must come
/// first, because every later step binds a var in that namespace and the card helpers resolve vars
/// in the required libraries.
/// </summary>
public static class ClientBootstrap {
  public static void Initialize() {
    // Must stay first: it switches to the namespace, refers clojure.core and loads clojure.string,
    // fun-map, the utils namespace and the card library before any var is bound.
    a.integrated_client_expr_23.eval();
    a.integrated_client.legacy_game_expr_1.eval();
    a.integrated_client.legacy_game_expr_2.eval();
    a.integrated_client.legacy_game_expr_3.eval();
    a.integrated_client.legacy_game_expr_4.eval();
    a.integrated_client.legacy_game_expr_5.eval();
    a.integrated_client.legacy_game_expr_6.eval();
    a.integrated_client.legacy_game_expr_7.eval();
    a.integrated_client.legacy_game_expr_8.eval();
    a.integrated_client.legacy_game_expr_9.eval();
    a.integrated_client.legacy_game_expr_10.eval();
    a.integrated_client.legacy_game_expr_11.eval();
    a.integrated_client.legacy_game_expr_12.eval();
    a.integrated_client.legacy_game_expr_13.eval();
    a.integrated_client.legacy_game_expr_14.eval();
    a.integrated_client.legacy_game_expr_15.eval();
    a.integrated_client.legacy_game_expr_16.eval();
    a.integrated_client.legacy_game_expr_17.eval();
    a.integrated_client.legacy_game_expr_18.eval();
    a.integrated_client.legacy_game_expr_19.eval();
    a.integrated_client.legacy_game_expr_20.eval();
    a.integrated_client.legacy_game_expr_21.eval();
    a.integrated_client.legacy_game_expr_22.eval();
    a.integrated_client.legacy_game_expr_23.eval();
    a.integrated_client.legacy_game_expr_24.eval();
    a.integrated_client.legacy_game_expr_25.eval();
    a.integrated_client.legacy_game_expr_26.eval();
    a.integrated_client.legacy_game_expr_27.eval();
    a.integrated_client.legacy_game_expr_28.eval();
    a.integrated_client.legacy_game_expr_29.eval();
    a.integrated_client.legacy_game_expr_30.eval();
    a.integrated_client.legacy_game_expr_31.eval();
    a.integrated_client.legacy_game_expr_32.eval();
    a.integrated_client.legacy_game_expr_33.eval();
    a.integrated_client.legacy_game_expr_34.eval();
    a.integrated_client.legacy_game_expr_35.eval();
    a.integrated_client.legacy_game_expr_36.eval();
    a.integrated_client.legacy_game_expr_37.eval();
    a.integrated_client.legacy_game_expr_38.eval();
    a.integrated_client.legacy_game_expr_39.eval();
    a.integrated_client.legacy_game_expr_40.eval();
    // This last step calls DefineSystemMap rather than eval, so it stays after every var it may
    // read has been bound.
    a.integrated_client.legacy_game_expr_41.DefineSystemMap();
  }
}
