/*
 * Calling Reserve has no effect; the method body is empty.
 */
using clojure.lang;

namespace nornerio.eqw
{
    public static class bidding_expr_14
    {
        public static void Reserve()
        {
        }
    }
}
