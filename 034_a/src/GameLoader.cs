using clojure.lang;

/// <summary>
/// Runs the namespace setup first, then the update-game multimethod and its handlers, then helper
/// vars. Order matters: methods are added to the multimethod created by core_expr_0, and partials
/// capture update-status's root when they run.
/// </summary>
public static class GameLoader {
    public static void Initialize() {
        a.card_game_expr_0.eval();
        a.card_game.core_expr_0.eval();
        a.card_game.core_expr_1.eval();
        a.card_game.core_expr_2.eval();
        a.card_game.core_expr_3.eval();
        a.card_game.core_expr_4.eval();
        a.card_game.core_expr_5.eval();
        a.card_game.core_expr_6.eval();
        a.card_game.core_expr_7.eval();
        a.card_game.core_expr_8.eval();
        a.card_game.core_expr_9.eval();
        a.card_game.core_expr_10.eval();
        a.card_game.core_expr_11.eval();
        a.card_game.core_expr_12.eval();
        a.card_game.core_expr_13.eval();
        a.card_game.core_expr_14.eval();
        a.card_game.core_expr_15.Define();
        a.card_game.core_expr_16.Define();
        a.card_game.core_expr_17.Register();
        a.card_game.core_expr_18.Define();
        a.card_game.core_expr_19.Register();
        a.card_game.core_expr_20.Define();
        a.card_game.core_expr_21.Register();
        a.card_game.core_expr_22.Register();
        a.card_game.core_expr_23.Register();
        a.card_game.core_expr_24.Register();
        a.card_game.core_expr_25.Register();
        a.card_game.core_expr_26.Register();
        a.card_game.core_expr_27.eval();
        a.card_game.core_expr_28.eval();
        a.card_game.core_expr_29.eval();
        a.card_game.core_expr_30.eval();
        a.card_game.core_expr_31.eval();
        a.card_game.core_expr_32.eval();
        a.card_game.core_expr_33.eval();
        a.card_game.core_expr_34.eval();
        a.card_game.core_expr_35.eval();
    }
}
