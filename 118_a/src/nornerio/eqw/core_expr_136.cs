/*
 * Holds three static classes whose eval methods have empty bodies, so calling any of them does
 * nothing.
 */
namespace nornerio.eqw
{
    public static class core_expr_136
    {
        public static void eval()
        {
        }
    }

    public static class core_expr_137
    {
        public static void eval()
        {
        }
    }

    public static class core_expr_138
    {
        public static void eval()
        {
        }
    }
}
