/*
 * Binds the root of the start-game-finish-perform var to a GamePerformTimelinesFn instance and
 * then attaches metadata. The system-map definition reads this root when it is built, so this eval
 * must run before that one.
 */
using clojure.lang;

namespace nornerio.integrated_client
{
    public static class game_perform_expr_5
    {
        public static void eval()
        {
            var var = RT.var("nornerio.integrated-client.game-perform", "start-game-finish-perform");
            var.bindRoot(new GamePerformTimelinesFn());
            // The arglists entry describes one map argument destructured by the keys
            // game-give-up?, game-self-win? and game-big-win?, plus an ignored second argument
            // named _. The other entries hold line and column positions.
            var.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {RT.vector((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(new object[] {Symbol.intern(null, "game-give-up?"), Symbol.intern(null, "game-self-win?"), Symbol.intern(null, "game-big-win?")})), Symbol.intern(null, "_"))}), Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 81, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 91, Keyword.intern(null, "end-column"), 78), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 81, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/game_perform.clj"));
        }
    }
}
