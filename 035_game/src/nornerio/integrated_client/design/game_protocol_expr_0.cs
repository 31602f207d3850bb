namespace nornerio.integrated_client.design {
    /// <summary>
    /// (ns norsavel.game-protocols.game): first required by nornerio.integrated-client.design.game-protocol,
    /// hence the class name. Refers clojure.core and adds the namespace to *loaded-libs*.
    /// </summary>
    public static class game_protocol_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "norsavel.game-protocols.game"));
            ((clojure.lang.IFn)new CoreReferFn()).invoke();
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new CoreVarRefs());
        }
    }
}
