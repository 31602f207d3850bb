using clojure.lang;

namespace a.eqw {
    public static class core_expr_125 {
        public static void eval() {
        }
    }
}
