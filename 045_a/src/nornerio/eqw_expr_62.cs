/*
 * Adds PlayingValidateMoveFunction as validate-move's :play method. The var root must already be a
 * MultiFn.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_62
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "validate-move").getRawRoot()).addMethod(RT.keyword((string)null, "play"), (IFn)new PlayingValidateMoveFunction());
        }
    }
}
