/*
 * Runs as an eval step that does nothing.
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_6 {
        public static void eval() {
        }
    }
}
