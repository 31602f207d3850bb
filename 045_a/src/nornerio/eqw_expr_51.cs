/*
 * Adds BiddingAdvanceFunction as advance-state's :bid method, replacing any method already held
 * for :bid.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_51
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "advance-state").getRawRoot()).addMethod(RT.keyword((string)null, "bid"), (IFn)new BiddingAdvanceFunction());
        }
    }
}
