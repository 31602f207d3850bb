/*
 * Declares an eval hook whose empty body registers nothing when it runs.
 */
namespace nornerio.eqw {

    public static class core_expr_46 {
            
        public static void eval() {
        }

    }

}
