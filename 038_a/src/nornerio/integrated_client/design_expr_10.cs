/*
 * Performs the load-time setup of a Clojure namespace from C#: eval switches the current namespace
 * with in-ns, replaces that namespace's metadata with the doc map, runs the require step, then
 * runs a registrar in a transaction. The order matters, since in-ns creates the namespace if
 * needed, and Namespace.find and resetMeta need it to exist.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client {
    /// <summary>
    /// Mirrors the ns form of the namespace
    /// nornerio.integrated-client.design.game.sync-backup-after-queue; its doc string notes
    /// background polling as a fallback because the SSE connection is unreliable.
    /// </summary>
    public static class design_expr_10 {
        /// <summary>
        /// Each call repeats the switch and replaces the namespace metadata with the same doc map.
        /// </summary>
        public static void eval() {
            ((IFn)(object)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(((Symbol)(object)((IObj)(object)Symbol.intern((string)null, "nornerio.integrated-client.design.game.sync-backup-after-queue")).withMeta((IPersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"考虑到SSE连接不稳定，增加保底的后台轮询"))));
            ((AReference)Namespace.find((Symbol)(object)((IObj)(object)Symbol.intern((string)null, "nornerio.integrated-client.design.game.sync-backup-after-queue")).withMeta((IPersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"考虑到SSE连接不稳定，增加保底的后台轮询")))).resetMeta((IPersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"考虑到SSE连接不稳定，增加保底的后台轮询"));
            ((IFn)(object)new FunMapRequireFunction()).invoke();
            // Compares the namespace symbol with clojure.core, so the registrar is skipped only
            // when the namespace is clojure.core itself.
            if (!((Symbol)(object)((IObj)(object)Symbol.intern((string)null, "nornerio.integrated-client.design.game.sync-backup-after-queue")).withMeta((IPersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern((string)null, "doc"), (object)"考虑到SSE连接不稳定，增加保底的后台轮询"))).Equals(Symbol.intern((string)null, "clojure.core"))) {
                // runInTransaction invokes the registrar inside an STM transaction, so any ref
                // changes it makes either commit together or are retried.
                LockingTransaction.runInTransaction((IFn)new LoadedLibsRegistrar());
            }
        }
    }
}
