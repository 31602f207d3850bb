/*
 * Adds TrumpEndPhaseFunction as end-phase?'s :trump method, replacing any method already held for
 * :trump.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_53
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "end-phase?").getRawRoot()).addMethod(RT.keyword((string)null, "trump"), (IFn)new TrumpEndPhaseFunction());
        }
    }
}
