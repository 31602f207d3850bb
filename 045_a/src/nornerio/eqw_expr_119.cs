/*
 * An empty eval step: it neither reads nor changes any var.
 */
namespace nornerio {
    public static class eqw_expr_119 {
        public static void eval() {
        }
    }
}
