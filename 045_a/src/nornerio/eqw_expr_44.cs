/*
 * Adds StartingInitPhaseFunction as init-phase's :start method. The var root must already be a
 * MultiFn, or the cast throws.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_44
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "init-phase").getRawRoot()).addMethod(RT.keyword((string)null, "start"), (IFn)new StartingInitPhaseFunction());
        }
    }
}
