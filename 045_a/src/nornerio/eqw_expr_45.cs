/*
 * Adds StartingEndPhaseFunction as end-phase?'s :start method, replacing any method already held
 * for :start.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_45
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "end-phase?").getRawRoot()).addMethod(RT.keyword((string)null, "start"), (IFn)new StartingEndPhaseFunction());
        }
    }
}
