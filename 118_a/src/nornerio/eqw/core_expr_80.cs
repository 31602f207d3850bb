/*
 * Holds one static method that does nothing when called.
 */
namespace nornerio.eqw
{
    public static class core_expr_80
    {
        public static void ApplyNothing()
        {
        }
    }
}
