/*
 * Binds host-type-id->host-type-keyword to a HostTypeIdToKeyword instance and attaches metadata
 * naming one parameter, host-type-id.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_7
    {
        public static void eval()
        {
            RT.var("nornerio.integrated-client.legacy-game", "host-type-id->host-type-keyword").bindRoot(new HostTypeIdToKeyword());
            // Unlike the combo-id converter's metadata, the arglist here is a single vector with
            // one symbol, so the var is described as a one-argument call.
            var meta = (IPersistentMap)new PersistentArrayMap(new object[]{Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "host-type-id"))}), Keyword.intern(null, "doc"), "主花色id转换", Keyword.intern(null, "source-span"), new PersistentArrayMap(new object[]{Keyword.intern(null, "start-line"), 103, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 111, Keyword.intern(null, "end-column"), 22}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 103, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"});
            // A fresh RT.var call finds the same var, not a new one.
            RT.var("nornerio.integrated-client.legacy-game", "host-type-id->host-type-keyword").setMeta(meta);
        }
    }
}
