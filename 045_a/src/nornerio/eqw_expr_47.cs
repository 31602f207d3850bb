/*
 * Adds StartingAdvanceFunction as advance-state's :start method, replacing any method already held
 * for :start.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_47
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "advance-state").getRawRoot()).addMethod(RT.keyword((string)null, "start"), (IFn)new StartingAdvanceFunction());
        }
    }
}
