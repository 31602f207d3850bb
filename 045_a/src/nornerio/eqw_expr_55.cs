/*
 * Adds TrumpAdvanceFunction as advance-state's :trump method, replacing any method already held
 * for :trump.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_55
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "advance-state").getRawRoot()).addMethod(RT.keyword((string)null, "trump"), (IFn)new TrumpAdvanceFunction());
        }
    }
}
