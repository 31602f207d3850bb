/*
 * Registers CampFinishOrderRule as the single-rule-points method for rules of type
 * :camp-finish-order.
 */
using clojure.lang;

namespace nornerio.gd
{
    public static class score_expr_1
    {
        public static void Register() {
            ((MultiFn)(RT.var("nornerio.gd.score", "single-rule-points")).getRawRoot()).addMethod(RT.keyword(null, "camp-finish-order"), new CampFinishOrderRule());
        }
    }
}
