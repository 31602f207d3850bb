/*
 * Adds BuryingEndPhaseFunction as end-phase?'s :bury method, replacing any method already held for
 * :bury.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_57
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "end-phase?").getRawRoot()).addMethod(RT.keyword((string)null, "bury"), (IFn)new BuryingEndPhaseFunction());
        }
    }
}
