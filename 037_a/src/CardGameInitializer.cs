public static class CardGameInitializer
{
    public static void Initialize()
    {
        // Runs every top-level form of the namespace in file order. The namespace step must come
        // first because later steps intern vars under it, and the multimethod must exist before
        // the update effect resolves it.
        a.integrated_client_expr_3.eval();
        // Binds the map from update type to store key; the update effect reads it on every call.
        a.card_game_expr_0.eval();
        a.card_game_expr_1.eval();
        a.card_game_expr_2.eval();
        a.card_game_expr_3.eval();
        a.card_game_expr_4.eval();
        a.card_game_expr_5.eval();
        a.card_game_expr_6.eval();
        a.card_game_expr_7.eval();
        a.card_game_expr_8.eval();
        a.card_game_expr_9.eval();
        a.card_game_expr_10.eval();
        a.card_game_expr_11.eval();
        a.card_game_expr_12.eval();
        a.card_game_expr_13.eval();
        a.card_game_expr_14.eval();
        a.card_game_expr_15.eval();
        a.card_game_expr_16.eval();
        a.card_game_expr_17.eval();
        a.card_game_expr_18.eval();
        a.card_game_expr_19.eval();
        a.card_game_expr_20.eval();
        a.card_game_expr_21.eval();
        a.card_game_expr_22.eval();
        a.card_game_expr_23.eval();
        a.card_game_expr_24.eval();
        a.card_game_expr_25.eval();
        a.card_game_expr_26.eval();
        a.card_game_expr_27.eval();
        a.card_game_expr_28.eval();
        a.card_game_expr_29.eval();
        a.card_game_expr_30.eval();
        a.card_game_expr_31.eval();
        a.card_game_expr_32.eval();
        a.card_game_expr_33.eval();
        a.card_game_expr_34.eval();
        a.card_game_expr_35.eval();
        a.card_game_expr_36.eval();
        a.card_game_expr_37.eval();
        a.card_game_expr_38.eval();
    }
}
