/*
 * eval has an empty body, so running it changes no state.
 */
using clojure.lang;

namespace nornerio.eqw {
    public static class core_expr_125 {
        public static void eval() {
        }
    }
}
