/*
 * Registers RoundsTotalRule as the final-rule-points method for rules of type :rounds-total.
 */
using clojure.lang;

namespace nornerio.gd
{
    public static class score_expr_3
    {
        public static void Register() {
            ((MultiFn)(RT.var("nornerio.gd.score", "final-rule-points")).getRawRoot()).addMethod(RT.keyword(null, "rounds-total"), new RoundsTotalRule());
        }
    }
}
