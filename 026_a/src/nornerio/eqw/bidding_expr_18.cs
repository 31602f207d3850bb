/*
 * An empty Reserve method: invoking it leaves every var untouched.
 */
using clojure.lang;

namespace nornerio.eqw
{
    public static class bidding_expr_18
    {
        public static void Reserve()
        {
        }
    }
}
