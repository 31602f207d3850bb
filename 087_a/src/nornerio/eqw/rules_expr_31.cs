/*
 * Evaluating this step does nothing, because eval has an empty body.
 */
using clojure.lang;

namespace nornerio.eqw
{
    public static class rules_expr_31
    {
        public static void eval()
        {
        }
    }
}
