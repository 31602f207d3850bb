/*
 * Holds an empty eval step that has no effect when run.
 */
using clojure.lang;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_11 {
        public static void eval() {
        }
    }
}
