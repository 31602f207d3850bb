/*
 * Binds init-basic-data to a BasicDataInitFunction and sets its metadata. The arglists show a
 * context map destructured for game-field, design/all-entrances and f-client-info-for-field, plus
 * an options map destructured for force.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class sync_basic_data_after_auth_expr_2
    {
        public static void eval()
        {
            var initBasicDataVar = RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "init-basic-data");
            // A fresh instance is bound here. The class keeps only static keyword and var fields,
            // so no per-instance state is lost by rebinding.
            initBasicDataVar.bindRoot(new BasicDataInitFunction());
            // The arglists only document the call for tools. The function itself also accepts seqs
            // of key/value pairs for either argument.
            initBasicDataVar.setMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), ((IObj)PersistentList.create((System.Collections.IList)new object[] { ((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "game-field"), Symbol.intern("design", "all-entrances"), Symbol.intern((string)null, "f-client-info-for-field") })) })), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "force") })) })) })) })), Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 44, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 55, Keyword.intern((string)null, "end-column"), 30 })), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 44, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/sync_basic_data_after_auth.clj" })));
        }
    }
}
