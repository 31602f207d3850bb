/*
 * Binds the game-flow var on-clear-real-time-game-id to a new OnClearRealTimeGameIdHandler and
 * records metadata. The metadata holds arglists that destructure real-time-game-id and in-game-id
 * from the design and game-id from the event, plus a doc string and the source location.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_18
    {
        public static void eval()
        {
            var v = RT.var("nornerio.integrated-client.design.game.game-flow", "on-clear-real-time-game-id");
            v.bindRoot(new OnClearRealTimeGameIdHandler());
            // The arglists match the keys the handler reads: :design/real-time-game-id and
            // :design/in-game-id from the first argument, and :game-id from the second.
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { RT.vector(new object[] { RT.mapUniqueKeys(new object[] { Keyword.intern("design", "keys"), RT.vector(new object[] { Symbol.intern(null, "real-time-game-id"), Symbol.intern(null, "in-game-id") }) }), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "game-id") }) }) }) }), Keyword.intern(null, "doc"), "清理real-time-game-id，并发起通用检查（由检查决定是否需要其他操作）。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 337, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 350, Keyword.intern(null, "end-column"), 49 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 337, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj" }));
        }
    }
}
