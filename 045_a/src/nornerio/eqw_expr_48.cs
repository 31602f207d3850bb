/*
 * Adds BiddingInitPhaseFunction as init-phase's :bid method. The var root must already be a
 * MultiFn.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_48
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "init-phase").getRawRoot()).addMethod(RT.keyword((string)null, "bid"), (IFn)new BiddingInitPhaseFunction());
        }
    }
}
