/*
 * Gives game-flow/on-new-game-show-finish a new OnNewGameShowFinishHandler as its root value, then
 * replaces the var's metadata with its arglists, doc string and source position.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_17
    {
        public static void eval()
        {
            // RT.var finds the var, or interns it if it is not there yet, so the name resolves
            // even if nothing else has defined it.
            var v = RT.var("nornerio.integrated-client.design.game.game-flow", "on-new-game-show-finish");
            // Binds game-flow/on-new-game-show-finish. The doc string explains why the id is
            // cleared one event later rather than inside this event.
            v.bindRoot(new OnNewGameShowFinishHandler());
            // setMeta replaces the whole metadata map. The one arglist has an ignored first
            // argument and a map destructured for :game-id.
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { RT.vector(new object[] { Symbol.intern(null, "_"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "game-id") }) }) }) }), Keyword.intern(null, "doc"), "new-game-show-finish事件后，发起清理事件。\n  备注：不能直接在事件中清空，否则其他监听者会读不到正确的real-time-game-id。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 330, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 335, Keyword.intern(null, "end-column"), 35 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 330, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj" }));
        }
    }
}
