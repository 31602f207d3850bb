/*
 * Provides a Bind entry point with an empty body, so calling it changes nothing.
 */
namespace nornerio.eqw {
    public static class playing_expr_82 {
        public static void Bind() {
        }
    }
}
