/*
 * Offers an eval method whose body does nothing when called.
 */
namespace nornerio.gd {
    public static class combination_expr_11 {
        public static void eval() {
        }
    }
}
