/*
 * Provides a Define method that does nothing and binds no var.
 */
namespace nornerio.eqw
{
    public static class playing_expr_77
    {
        public static void Define() { }
    }
}
