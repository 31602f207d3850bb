/*
 * Its eval has an empty body and does nothing when called.
 */
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_72
    {
        public static void eval()
        {
        }
    }
}
