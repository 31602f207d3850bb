/*
 * Runs nothing: its only eval method has an empty body.
 */
namespace nornerio.eqw
{
    public static class score_expr_32
    {
        public static void eval()
        {
        }
    }
}
