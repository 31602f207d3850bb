/*
 * Registers the pass flag spec and the combination type definition spec in clojure.spec's
 * registry.
 */
namespace norsavel.big_two.specs {
    public static class registry_expr_10 {
        /// <summary>
        /// (s/? boolean?) is a regex op built by maybe-impl, predicate first and form second. It
        /// matches a sequence of zero or one boolean, such as [] or [true], not a bare boolean.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pass?"), clojure.lang.PersistentList.create((System.Collections.IList)new clojure.lang.Symbol[] {clojure.lang.Symbol.intern("clojure.spec.alpha", "?"), clojure.lang.Symbol.intern("clojure.core", "boolean?")}), ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "maybe-impl").getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "boolean?").getRawRoot(), clojure.lang.Symbol.intern("clojure.core", "boolean?")));
        }
    }
    public static class registry_expr_11 {
        /// <summary>
        /// Only vector? is checked; the elements are not.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("combi", "types-def"), clojure.lang.Symbol.intern("clojure.core", "vector?"), clojure.lang.RT.var("clojure.core", "vector?").getRawRoot());
        }
    }
}
