/*
 * Sets up the nornerio.gd.combination namespace. Evaluate switches to it with in-ns, replaces its
 * metadata with the :doc map and runs CoreRequireLoader. It then records the library in
 * *loaded-libs* through CombinationNamespaceDeclarer. Bootstrap.Initialize calls this before any
 * other step.
 */
namespace nornerio.gd {
    public static class robot_expr_0 {
        /// <summary>
        /// in-ns has to come first, because the following Namespace.find needs the namespace to
        /// exist and CoreRequireLoader refers into the current one.
        /// </summary>
        public static void Evaluate() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.@var("clojure.core", "in-ns").getRawRoot()).invoke((object)(clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.combination")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "牌型组合"})));
            ((clojure.lang.AReference)clojure.lang.Namespace.find((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.combination")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "牌型组合"})))).resetMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "牌型组合"}));
            ((clojure.lang.IFn)(object)new CoreRequireLoader()).invoke();
            // Symbol equality ignores metadata, so this compares only the name. For this fixed
            // name the test is true.
            if (!((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.combination")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "牌型组合"}))).Equals((object)clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                // runInTransaction supplies the transaction that commute inside the declarer
                // requires.
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new CombinationNamespaceDeclarer());
            }
        }
    }
}
