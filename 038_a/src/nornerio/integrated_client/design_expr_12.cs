/*
 * Switches the current namespace to sync-backup-after-queue, replaces its metadata with the doc
 * map, refers clojure.core and loads fnk from fun-map. It then registers the namespace in
 * *loaded-libs* inside a transaction.
 */
using clojure.lang;

namespace nornerio.integrated_client {
public static class design_expr_12{
public static void eval(){
((IFn)RT.@var("clojure.core", "in-ns").getRawRoot()).invoke((Symbol)(Symbol.intern(null, "nornerio.integrated-client.design.game.sync-backup-after-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "考虑到SSE连接不稳定，增加保底的后台轮询")));
((Namespace.find((Symbol)(Symbol.intern(null, "nornerio.integrated-client.design.game.sync-backup-after-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "考虑到SSE连接不稳定，增加保底的后台轮询"))))).resetMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "考虑到SSE连接不稳定，增加保底的后台轮询"));
// Runs after in-ns so that refer and require act on the namespace just entered.
new FunMapRequireFunction().invoke();
// Symbol equality ignores metadata, and this constant symbol never equals clojure.core, so the
// registration below always runs here.
if (!((Symbol)(Symbol.intern(null, "nornerio.integrated-client.design.game.sync-backup-after-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "考虑到SSE连接不稳定，增加保底的后台轮询"))).Equals(Symbol.intern(null, "clojure.core")))
{
LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
}
}
}
}
