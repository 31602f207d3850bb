/*
 * Adds BiddingEndPhaseFunction as end-phase?'s :bid method, replacing any method already held for
 * :bid.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_49
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "end-phase?").getRawRoot()).addMethod(RT.keyword((string)null, "bid"), (IFn)new BiddingEndPhaseFunction());
        }
    }
}
