/*
 * Holds an eval step with an empty body, so loading it changes nothing.
 */
namespace nornerio.eqw {
    public static class core_expr_102 {
        /// <summary>
        /// Holds an eval step whose body is empty; running it has no effect.
        /// </summary>
        public static void eval() { }
    }
}
