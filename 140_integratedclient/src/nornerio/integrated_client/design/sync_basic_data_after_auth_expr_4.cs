/*
 * Sets the root of the system-map var in the sync-basic-data-after-auth namespace. The map holds
 * two derived entries, basic-data-status and self-username, and an :event-fns table mapping event
 * and op ids to handler functions. Source-location metadata is attached to the var afterwards.
 */
using clojure.lang;
namespace nornerio.integrated_client.design {
    public static class sync_basic_data_after_auth_expr_4 {
        public static void eval() {
            Var systemMap = RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "system-map");
            // Each derived entry wraps its getter in fun-wrapper, then trace-wrapper with nil,
            // then cache-wrapper together with a selector that extracts :db-kv or :f-token.
            // Handlers are read with getRawRoot at this point, so a later redefinition of those
            // vars does not reach this map. Both the fields-by-types and game-server-list op ids
            // map to the same update-basic-data-status function.
            systemMap.bindRoot((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern("design", "basic-data-status"), ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new BasicDataStatusGetter()), null), new DbKvSelector()), Keyword.intern("design", "self-username"), ((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)(object)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new UsernameResolver()), null), new FTokenSelector()), Keyword.intern(null, "event-fns"), (APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern("event-id", "auth-update"), RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "on-auth-update").getRawRoot(), Keyword.intern("event-id", "init-basic-data"), RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "init-basic-data").getRawRoot(), Keyword.intern("op-id", "fields-by-types"), RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "update-basic-data-status").getRawRoot(), Keyword.intern("op-id", "game-server-list"), RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "update-basic-data-status").getRawRoot())));
            // Stores the definition's source span, line, column and file as the var's metadata;
            // only location data is written here.
            systemMap.setMeta((IPersistentMap)(object)(APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), (APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), (object)73, Keyword.intern(null, "start-column"), (object)2, Keyword.intern(null, "end-line"), (object)81, Keyword.intern(null, "end-column"), (object)69), Keyword.intern(null, "column"), (object)2, Keyword.intern(null, "line"), (object)73, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/sync_basic_data_after_auth.clj"));
        }
    }
}
