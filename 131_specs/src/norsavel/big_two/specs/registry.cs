/*
 * Registers the four card field specs in clojure.spec's global registry via def-impl. Its
 * arguments are the spec keyword, the quoted form shown by describe and explain, and the predicate
 * or spec object that performs the check.
 */
namespace norsavel.big_two.specs {
    public static class registry_expr_3 {
        /// <summary>
        /// Suit and num both accept any keyword, so no particular suit or rank is enforced here.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("card", "suit"), clojure.lang.Symbol.intern("clojure.core", "keyword?"), clojure.lang.RT.var("clojure.core", "keyword?").getRawRoot());
        }
    }
    public static class registry_expr_4 {
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("card", "num"), clojure.lang.Symbol.intern("clojure.core", "keyword?"), clojure.lang.RT.var("clojure.core", "keyword?").getRawRoot());
        }
    }
    public static class registry_expr_5 {
        /// <summary>
        /// integer? accepts any integer type and sign; e.g. -1 and 0 both pass.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("card", "deck-id"), clojure.lang.Symbol.intern("clojure.core", "integer?"), clojure.lang.RT.var("clojure.core", "integer?").getRawRoot());
        }
    }
    public static class registry_expr_6 {
        /// <summary>
        /// The nilable spec accepts nil or a string. Null as nilable-impl's last argument means no
        /// custom generator.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("card", "id"), clojure.lang.PersistentList.create((System.Collections.IList)new clojure.lang.Symbol[] {clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"), clojure.lang.Symbol.intern("clojure.core", "string?")}), ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(clojure.lang.Symbol.intern("clojure.core", "string?"), clojure.lang.RT.var("clojure.core", "string?").getRawRoot(), null));
        }
    }
}
