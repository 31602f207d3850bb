/*
 * Adds BiddingValidateMoveFunction as validate-move's :bid method. The var root must already be a
 * MultiFn.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_50
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "validate-move").getRawRoot()).addMethod(RT.keyword((string)null, "bid"), (IFn)new BiddingValidateMoveFunction());
        }
    }
}
