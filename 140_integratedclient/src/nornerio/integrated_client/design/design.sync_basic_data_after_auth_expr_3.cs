/*
 * Binds update-basic-data-status to a BasicDataStatusUpdater and attaches metadata. The arglists
 * show a context map destructured for design/basic-data-status, design/f-sync-event->user-msg and
 * game-field, and an event map destructured for sync-result and also kept whole as event. Source
 * position metadata is attached as well.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class sync_basic_data_after_auth_expr_3
    {
        public static void eval()
        {
            var updateBasicDataStatusVar = RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "update-basic-data-status");
            // The arglists keep the whole event, not only :sync-result, because the failure branch
            // reads :http-response from it and passes it to the message function.
            updateBasicDataStatusVar.bindRoot(new BasicDataStatusUpdater());
            // The metadata documents the call for tools; the updater's behaviour does not depend
            // on it.
            updateBasicDataStatusVar.setMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), ((IObj)PersistentList.create((System.Collections.IList)new object[] { ((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern("design", "basic-data-status"), Symbol.intern("design", "f-sync-event->user-msg"), Symbol.intern((string)null, "game-field") })) })), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "sync-result") })), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "event") })) })) })), Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 57, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 71, Keyword.intern((string)null, "end-column"), 63 })), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 57, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/sync_basic_data_after_auth.clj" })));
        }
    }
}
