/*
 * Adds StartingValidateMoveFunction as validate-move's :start method. The var root must already be
 * a MultiFn.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_46
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw", "validate-move").getRawRoot()).addMethod(RT.keyword((string)null, "start"), (IFn)new StartingValidateMoveFunction());
        }
    }
}
