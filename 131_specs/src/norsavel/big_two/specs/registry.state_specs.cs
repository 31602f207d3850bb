/*
 * Registers four state specs under the :state namespace. Two of them point at the ::pos spec by
 * keyword, so they follow whatever is registered under ::pos. The other two wrap their inner spec
 * with nilable-impl, so nil is also accepted.
 */
namespace norsavel.big_two.specs {
    public static class registry_expr_25 {
        /// <summary>
        /// Passing the ::pos keyword as both form and spec makes :state/next-pos a plain alias that
        /// is not nilable.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("state", "next-pos"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos"));
        }
    }
    public static class registry_expr_27 {
        /// <summary>
        /// Winner accepts nil or any value valid for ::pos. The quoted list (s/nilable ::pos) is
        /// the reported form, and null means no custom generator.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("state", "winner"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos")}), ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos"), null));
        }
    }
    public static class registry_expr_28 {
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("state", "game-over?"), clojure.lang.Symbol.intern("clojure.core", "boolean?"), clojure.lang.RT.var("clojure.core", "boolean?").getRawRoot());
        }
    }
    public static class registry_expr_29 {
        /// <summary>
        /// Rules accepts nil or any map without checking its keys; e.g. {} and nil pass, while a
        /// vector fails.
        /// </summary>
        public static void Register() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("state", "rules"), clojure.lang.PersistentList.create((System.Collections.IList)new clojure.lang.Symbol[] {clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"), clojure.lang.Symbol.intern("clojure.core", "map?")}), ((clojure.lang.IFn)clojure.lang.RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(clojure.lang.Symbol.intern("clojure.core", "map?"), clojure.lang.RT.var("clojure.core", "map?").getRawRoot(), null));
        }
    }
}
