/*
 * Binds the field-pull var to the pull pattern that init-basic-data reads at call time and sends
 * as :pullable/pull. The pattern is a vector holding one map. Its keys name attributes in the
 * field, server and entrance namespaces, and each key is paired with the symbol ?. The var must be
 * bound before init-basic-data builds a pull, or that pull will not carry this pattern.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class sync_basic_data_after_auth_expr_1
    {
        public static void eval()
        {
            // BasicDataInitFunction's static constructor interns the same var. RT.var resolves a
            // namespace and name to one var, so the binding made here is seen there.
            var fieldPullVar = RT.var("nornerio.integrated-client.design.sync-basic-data-after-auth", "field-pull");
            // The map has 21 keys: 17 under field; address, port and login-auto-queue? under
            // server; and in-game under entrance. Whatever consumes the pull decides what ? means.
            // To request another attribute, add one more key here with ? as its value.
            fieldPullVar.bindRoot(((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern("field", "entrance-sub-name"), Symbol.intern((string)null, "?"), Keyword.intern("field", "bet-count"), Symbol.intern((string)null, "?"), Keyword.intern("field", "sort-index"), Symbol.intern((string)null, "?"), Keyword.intern("field", "enter-limit"), Symbol.intern((string)null, "?"), Keyword.intern("server", "address"), Symbol.intern((string)null, "?"), Keyword.intern("field", "entrance-name"), Symbol.intern((string)null, "?"), Keyword.intern("field", "max-player"), Symbol.intern((string)null, "?"), Keyword.intern("field", "detail"), Symbol.intern((string)null, "?"), Keyword.intern("entrance", "in-game"), Symbol.intern((string)null, "?"), Keyword.intern("server", "port"), Symbol.intern((string)null, "?"), Keyword.intern("field", "global-queue?"), Symbol.intern((string)null, "?"), Keyword.intern("field", "player-count"), Symbol.intern((string)null, "?"), Keyword.intern("field", "name"), Symbol.intern((string)null, "?"), Keyword.intern("field", "style"), Symbol.intern((string)null, "?"), Keyword.intern("field", "game-type"), Symbol.intern((string)null, "?"), Keyword.intern("field", "single?"), Symbol.intern((string)null, "?"), Keyword.intern("field", "on-help"), Symbol.intern((string)null, "?"), Keyword.intern("field", "on-click"), Symbol.intern((string)null, "?"), Keyword.intern("field", "name-on-table"), Symbol.intern((string)null, "?"), Keyword.intern("server", "login-auto-queue?"), Symbol.intern((string)null, "?"), Keyword.intern("field", "id"), Symbol.intern((string)null, "?") })) })));
            // Only source position and file metadata are attached; this var has no doc or
            // arglists.
            fieldPullVar.setMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 20, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 42, Keyword.intern((string)null, "end-column"), 50 })), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 20, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/sync_basic_data_after_auth.clj" })));
        }
    }
}
