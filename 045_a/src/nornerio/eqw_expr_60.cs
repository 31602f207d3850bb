/*
 * Adds PlayingInitPhaseFunction as init-phase's :play method. The var root must already be a
 * MultiFn.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_60
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "init-phase").getRawRoot()).addMethod(RT.keyword((string)null, "play"), (IFn)new PlayingInitPhaseFunction());
        }
    }
}
