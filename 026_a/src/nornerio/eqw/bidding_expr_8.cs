/*
 * An empty Evaluate method: calling it defines no var and returns.
 */
using Magic;
namespace nornerio.eqw {
    public static class bidding_expr_8 {
        public static void Evaluate () {
        }
    }
}
