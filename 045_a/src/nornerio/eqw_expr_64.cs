/*
 * Adds EndingInitPhaseFunction as init-phase's :end method. The var root must already be a
 * MultiFn.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_64
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "init-phase").getRawRoot()).addMethod(RT.keyword((string)null, "end"), (IFn)new EndingInitPhaseFunction());
        }
    }
}
