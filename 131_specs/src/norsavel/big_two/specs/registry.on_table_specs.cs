/*
 * Registers :state.on-table/combi as an alias whose definition is the ::combi keyword, resolved
 * through the registry when used. Registers :state.on-table/pass as nat-int?, so 0 passes and -1
 * fails.
 */
namespace norsavel.big_two.specs {
    public static class registry_expr_19 {
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("state.on-table", "combi"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "combi"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "combi"));
        }
    }
    public static class registry_expr_20 {
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("state.on-table", "pass"), clojure.lang.Symbol.intern("clojure.core", "nat-int?"), clojure.lang.RT.var("clojure.core", "nat-int?").getRawRoot());
        }
    }
}
