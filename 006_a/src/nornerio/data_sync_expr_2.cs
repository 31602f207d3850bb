/*
 * Binds a new DataSyncSystemMap as the root of nornerio.data-sync/system-map and sets its
 * :arglists and :doc metadata.
 */
using clojure.lang;

namespace nornerio
{
    public static class data_sync_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync", "system-map");
            v.bindRoot(new DataSyncSystemMap());
            // The single arglist, [sync-sources & {:keys [http-timeout]}], matches the fn's arity:
            // one required argument followed by optional keyword arguments.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "sync-sources"), Symbol.intern(null, "&"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "keys"), RT.vector(new object[]{Symbol.intern(null, "http-timeout")})})})}), Keyword.intern(null, "doc"), "The data-sync system map of the sync sources: the :data-sync and :stop-data-sync effects, their response and stop events, and the keys they read (:f-sync-source, :f-req-template, :f-token, :f-get-sync-conn, :db-tx)"}));
        }
    }
}
