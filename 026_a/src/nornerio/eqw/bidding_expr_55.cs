/*
 * Runs as an evaluation step that binds no var and changes no state.
 */
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Keyword = clojure.lang.Keyword;
namespace nornerio.eqw {
    public static class bidding_expr_55 {
        public static void eval() {
        }
    }
}
