/*
 * Defines an eval entry point whose body is empty, so it does nothing.
 */
namespace nornerio.eqw
{
    public static class ending_expr_69
    {
        public static void eval()
        {
        }
    }
}
