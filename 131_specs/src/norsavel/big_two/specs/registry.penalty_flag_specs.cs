/*
 * Registers the player flags :player/penalty-single? and :player/penalty-card? as plain boolean?
 * specs, so true and false pass while nil fails. The quoted symbol passed first is the form that
 * explain reports.
 */
namespace norsavel.big_two.specs {
    public static class registry_expr_15 {
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("player", "penalty-single?"), clojure.lang.Symbol.intern("clojure.core", "boolean?"), clojure.lang.RT.var("clojure.core", "boolean?").getRawRoot());
        }
    }
    public static class registry_expr_16 {
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("player", "penalty-card?"), clojure.lang.Symbol.intern("clojure.core", "boolean?"), clojure.lang.RT.var("clojure.core", "boolean?").getRawRoot());
        }
    }
}
