/*
 * Register has an empty body, so calling it changes no state.
 */
namespace nornerio {
    public static class gd_expr_63 {
        
        public static void Register() {
        }
    }
}
