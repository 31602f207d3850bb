/*
 * Declares an eval hook that binds no var and changes no state.
 */
namespace nornerio.eqw {

    public static class core_expr_49 {
            
        public static void eval() {
        }

    }

}
