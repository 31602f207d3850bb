/*
 * Sets up the namespace nornerio.integrated-client.design.game.sync-after-queue. Evaluate first
 * switches *ns* to it through in-ns, then gives the namespace object the same doc map that its
 * symbol carries, then runs ReferCoreFunction, and last registers the namespace inside a
 * transaction. The order matters: Namespace.find returns the namespace only after in-ns has
 * created it, so without the in-ns call the cast would give null and resetMeta would throw. in-ns
 * also leaves *ns* set to this namespace for whatever is evaluated next.
 */
using System;
using Clojure = clojure.lang;
namespace nornerio.integrated_client {
    /// <summary>
    /// The namespace symbol is built three times with the same doc metadata. Symbol equality
    /// compares only namespace and name, so the metadata never affects the clojure.core check. For
    /// this name the check is always false, so the registration always runs.
    /// </summary>
    public static class design_expr_11 {
        /// <summary>
        /// Switches *ns* to the sync-after-queue namespace, creating it if needed, with the doc
        /// string attached as symbol metadata.
        /// </summary>
        public static void Evaluate() {
            ((Clojure.IFn)Clojure.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((Clojure.Symbol)((Clojure.IObj)(Clojure.Symbol.intern("nornerio.integrated-client.design.game.sync-after-queue"))).withMeta((Clojure.IPersistentMap)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new object[] {
                                                                                                          ((object)(Clojure.Keyword.intern((string)null, "doc"))),
                                                                                                          "排队后，基于SSE消息传送到游戏，展示错误信息，游戏结束后再同步"})));
            ((Clojure.AReference)Clojure.Namespace.find((Clojure.Symbol)((Clojure.IObj)(Clojure.Symbol.intern("nornerio.integrated-client.design.game.sync-after-queue"))).withMeta((Clojure.IPersistentMap)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new object[] {
                                                                                                                            ((object)(Clojure.Keyword.intern((string)null, "doc"))),
                                                                                                                            "排队后，基于SSE消息传送到游戏，展示错误信息，游戏结束后再同步"})))).resetMeta((Clojure.IPersistentMap)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new object[] {
                                                                                                           ((object)(Clojure.Keyword.intern((string)null, "doc"))),
                                                                                                           "排队后，基于SSE消息传送到游戏，展示错误信息，游戏结束后再同步"}));
            ((Clojure.IFn)(new ReferCoreFunction())).invoke();
            // Registers the namespace in *loaded-libs* unless it is clojure.core itself, so a
            // later require treats it as already loaded instead of loading it again.
            if (!((Clojure.Symbol)((Clojure.IObj)(Clojure.Symbol.intern("nornerio.integrated-client.design.game.sync-after-queue"))).withMeta((Clojure.IPersistentMap)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new object[] {
                                  ((object)(Clojure.Keyword.intern((string)null, "doc"))),
                                  "排队后，基于SSE消息传送到游戏，展示错误信息，游戏结束后再同步"}))).Equals(Clojure.Symbol.intern((string)null, "clojure.core"))) Clojure.LockingTransaction.runInTransaction((Clojure.IFn)(new RegisterLoadedLibFunction()));
        }
    }
}
