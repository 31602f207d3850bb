/*
 * Runs the setup steps of the nornerio card-game code, one after another, on a single call to
 * Initialize. Each step is a static eval, Define or Register call on a numbered expression class.
 * They run strictly in the listed order, so anything a step needs from earlier steps must stay
 * above it.
 */
using clojure.lang;

public static class GameLoader {
    public static void Initialize() {
        // The one expression outside the core group runs first, ahead of all the core expressions.
        nornerio.card_game_expr_0.eval();
        nornerio.card_game.core_expr_0.eval();
        nornerio.card_game.core_expr_1.eval();
        nornerio.card_game.core_expr_2.eval();
        nornerio.card_game.core_expr_3.eval();
        nornerio.card_game.core_expr_4.eval();
        nornerio.card_game.core_expr_5.eval();
        nornerio.card_game.core_expr_6.eval();
        nornerio.card_game.core_expr_7.eval();
        nornerio.card_game.core_expr_8.eval();
        nornerio.card_game.core_expr_9.eval();
        nornerio.card_game.core_expr_10.eval();
        nornerio.card_game.core_expr_11.eval();
        nornerio.card_game.core_expr_12.eval();
        nornerio.card_game.core_expr_13.eval();
        nornerio.card_game.core_expr_14.eval();
        // From here Define and Register calls interleave instead of eval; keep each class on the
        // method it uses.
        nornerio.card_game.core_expr_15.Define();
        nornerio.card_game.core_expr_16.Define();
        nornerio.card_game.core_expr_17.Register();
        nornerio.card_game.core_expr_18.Define();
        nornerio.card_game.core_expr_19.Register();
        nornerio.card_game.core_expr_20.Define();
        nornerio.card_game.core_expr_21.Register();
        nornerio.card_game.core_expr_22.Register();
        nornerio.card_game.core_expr_23.Register();
        nornerio.card_game.core_expr_24.Register();
        nornerio.card_game.core_expr_25.Register();
        nornerio.card_game.core_expr_26.Register();
        nornerio.card_game.core_expr_27.eval();
        nornerio.card_game.core_expr_28.eval();
        nornerio.card_game.core_expr_29.eval();
        nornerio.card_game.core_expr_30.eval();
        nornerio.card_game.core_expr_31.eval();
        nornerio.card_game.core_expr_32.eval();
        nornerio.card_game.core_expr_33.eval();
        nornerio.card_game.core_expr_34.eval();
        nornerio.card_game.core_expr_35.eval();
    }
}
