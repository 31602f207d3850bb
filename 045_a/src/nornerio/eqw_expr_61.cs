/*
 * Adds PlayingEndPhaseFunction as end-phase?'s :play method, replacing any method already held for
 * :play.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_61
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "end-phase?").getRawRoot()).addMethod(RT.keyword((string)null, "play"), (IFn)new PlayingEndPhaseFunction());
        }
    }
}
