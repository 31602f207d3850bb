/*
 * Evaluates nothing, and eval returns with no effect.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_37
    {
        public static void eval()
        {
        }
    }
}
