/// <summary>
/// Runs the card-game setup steps one after another in a fixed order, each through its static eval
/// method. integrated_client_expr_3 runs first: it switches into the nornerio.card-game namespace
/// with its doc metadata, requires zalnotia.fun-map there and records the namespace in the loaded
/// libs, all before card_game_expr_0 through card_game_expr_38 run. card_game_expr_1 defines the
/// old+delta-&gt;new multimethod that GameUpdateEffect and GameUpdateEffectTyped call to compute
/// new values. Calling Initialize again repeats every step, and card_game_expr_1 then keeps the
/// existing multimethod rather than replacing it.
/// </summary>
public static class CardGameInitializer
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_3.eval();
        nornerio.card_game_expr_0.eval();
        nornerio.card_game_expr_1.eval();
        nornerio.card_game_expr_2.eval();
        nornerio.card_game_expr_3.eval();
        nornerio.card_game_expr_4.eval();
        nornerio.card_game_expr_5.eval();
        nornerio.card_game_expr_6.eval();
        nornerio.card_game_expr_7.eval();
        nornerio.card_game_expr_8.eval();
        nornerio.card_game_expr_9.eval();
        nornerio.card_game_expr_10.eval();
        nornerio.card_game_expr_11.eval();
        nornerio.card_game_expr_12.eval();
        nornerio.card_game_expr_13.eval();
        nornerio.card_game_expr_14.eval();
        nornerio.card_game_expr_15.eval();
        nornerio.card_game_expr_16.eval();
        nornerio.card_game_expr_17.eval();
        nornerio.card_game_expr_18.eval();
        nornerio.card_game_expr_19.eval();
        nornerio.card_game_expr_20.eval();
        nornerio.card_game_expr_21.eval();
        nornerio.card_game_expr_22.eval();
        nornerio.card_game_expr_23.eval();
        nornerio.card_game_expr_24.eval();
        nornerio.card_game_expr_25.eval();
        nornerio.card_game_expr_26.eval();
        nornerio.card_game_expr_27.eval();
        nornerio.card_game_expr_28.eval();
        nornerio.card_game_expr_29.eval();
        nornerio.card_game_expr_30.eval();
        nornerio.card_game_expr_31.eval();
        nornerio.card_game_expr_32.eval();
        nornerio.card_game_expr_33.eval();
        nornerio.card_game_expr_34.eval();
        nornerio.card_game_expr_35.eval();
        nornerio.card_game_expr_36.eval();
        nornerio.card_game_expr_37.eval();
        nornerio.card_game_expr_38.eval();
    }
}
