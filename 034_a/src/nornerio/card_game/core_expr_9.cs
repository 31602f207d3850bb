/*
 * Registers GameNoStartHandler with update-game, so updates dispatched on the unqualified
 * :game-no-start reach it.
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_9 {
        public static void eval() {
            ((MultiFn)RT.var("nornerio.card-game.core", "update-game").getRawRoot()).addMethod(Keyword.intern(null, "game-no-start"), (IFn)new GameNoStartHandler());
        }
    }
}
