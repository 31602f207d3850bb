/*
 * Adds PlayingAdvanceFunction as advance-state's :play method, replacing any method already held
 * for :play.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_63
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "advance-state").getRawRoot()).addMethod(RT.keyword((string)null, "play"), (IFn)new PlayingAdvanceFunction());
        }
    }
}
