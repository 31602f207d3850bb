namespace nornerio.prop {
    /// <summary>
    /// The ns form of nornerio.prop.utils: enters the namespace, loads its libraries and adds it
    /// to *loaded-libs*.
    /// </summary>
    public static class db_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.prop.utils"));
            ((clojure.lang.IFn)(object)new LoadLibrariesFunction()).invoke();
            if (!clojure.lang.Symbol.intern((string)null, "nornerio.prop.utils").Equals((object)clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RefUpdateFunction());
            }
        }
    }
}
