/*
 * Binds the game-flow var on-scene-unloaded to a new OnSceneUnloadedHandler and sets its metadata.
 * The arglists show an ignored first argument named _ and a scene map destructured for scene-name,
 * and no doc string is attached.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_15
    {
        public static void eval()
        {
            var v = RT.var("nornerio.integrated-client.design.game.game-flow", "on-scene-unloaded");
            // Each eval call binds a fresh instance. The handler keeps all its state in static
            // fields, so rebinding does not change its behaviour.
            v.bindRoot(new OnSceneUnloadedHandler());
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { RT.vector(new object[] { Symbol.intern(null, "_"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "scene-name") }) }) }) }), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 316, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 319, Keyword.intern(null, "end-column"), 58 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 316, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj" }));
        }
    }
}
