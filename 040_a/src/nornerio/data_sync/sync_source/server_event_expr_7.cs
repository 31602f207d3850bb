/*
 * Binds system-map to {:event-fns {:new-server-event f, :hyperlink-synced g}} and then sets the
 * var's source metadata.
 */
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
    public static class server_event_expr_7
    {
        //var: #'nornerio.data-sync.sync-source.server-event/system-map
        //value: #'nornerio.data-sync.sync-source.server-event/system-map
        //class: clojure.lang.dynamic,file: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj
        public static void eval() {
            Var var = RT.var("nornerio.data-sync.sync-source.server-event","system-map");
            // getRawRoot reads each function's root value at the moment of this call, so the map
            // keeps those values. Rebinding either var later does not change system-map, and this
            // eval needs both vars to be bound before it runs.
            var.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "event-fns"), RT.mapUniqueKeys(Keyword.intern(null, "new-server-event"), RT.var("nornerio.data-sync.sync-source.server-event", "new-server-event").getRawRoot(), Keyword.intern(null, "hyperlink-synced"), RT.var("nornerio.data-sync.sync-source.server-event", "hyperlink-synced").getRawRoot())));		var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 63, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 65, Keyword.intern(null, "end-column"), 53), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 63, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj"));
        }
    }
}
