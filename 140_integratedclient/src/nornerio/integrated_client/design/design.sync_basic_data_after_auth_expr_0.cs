/*
 * Binds the on-auth-update var to a new AuthUpdateHandler, then sets the var's metadata. That
 * metadata has arglists showing an ignored first argument and a map destructured for old-username,
 * username and token, plus a doc string and entries for source position and file.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class sync_basic_data_after_auth_expr_0
    {
        public static void eval()
        {
            // RT.var returns the var for this namespace and name, creating it if it does not exist
            // yet.
            var onAuthUpdateVar = RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "on-auth-update");
            onAuthUpdateVar.bindRoot(new AuthUpdateHandler());
            // Metadata is applied after the root is bound. It serves lookups such as doc and
            // arglists and does not affect how the handler is called.
            onAuthUpdateVar.setMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), ((IObj)PersistentList.create((System.Collections.IList)new object[] { ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "_"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "old-username"), Symbol.intern((string)null, "username"), Symbol.intern((string)null, "token") })) })) })) })), Keyword.intern((string)null, "doc"), "对应C#域每次更新token的时机。用户有可能发生变化。", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 5, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 18, Keyword.intern((string)null, "end-column"), 53 })), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 5, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/sync_basic_data_after_auth.clj" })));
        }
    }
}
