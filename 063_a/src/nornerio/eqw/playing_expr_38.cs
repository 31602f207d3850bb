/*
 * Holds a static eval method whose body is empty, so calling it does nothing.
 */
namespace nornerio.eqw
{
    public static class playing_expr_38
    {
        public static void eval() { }
    }
}
