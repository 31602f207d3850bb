/*
 * Installs a new OnSceneLoadedHandler as the root value of the game-flow var on-scene-loaded. It
 * then attaches metadata: arglists showing the destructured design and scene keys, a doc string,
 * and the source location.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_14
    {
        public static void eval()
        {
            var v = RT.var("nornerio.integrated-client.design.game.game-flow", "on-scene-loaded");
            // eval must run before anything calls on-scene-loaded, because until then the var has
            // no root binding to invoke.
            v.bindRoot(new OnSceneLoadedHandler());
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { RT.vector(new object[] { RT.mapUniqueKeys(new object[] { Keyword.intern("design", "keys"), RT.vector(new object[] { Symbol.intern(null, "new-games") }) }), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "scene-name"), Symbol.intern(null, "game-type") }) }) }) }), Keyword.intern(null, "doc"), "unity视图注册完后，才能认为视图就绪", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 308, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 314, Keyword.intern(null, "end-column"), 69 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 308, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj" }));
        }
    }
}
