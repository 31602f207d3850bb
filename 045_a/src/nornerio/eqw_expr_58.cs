/*
 * Adds BuryingValidateMoveFunction as validate-move's :bury method. The var root must already be a
 * MultiFn.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_58
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "validate-move").getRawRoot()).addMethod(RT.keyword((string)null, "bury"), (IFn)new BuryingValidateMoveFunction());
        }
    }
}
