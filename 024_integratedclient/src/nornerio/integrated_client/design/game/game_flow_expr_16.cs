/*
 * Installs the on-perform-stop handler in the game-flow namespace and attaches its metadata. eval
 * first binds the var's root to a new OnPerformStopHandler, so every caller that resolves the var
 * afterwards gets that instance. It then replaces the var's metadata with the arglists, doc string
 * and source location. The arglists record that real-time-game-id is read from the design map and
 * perform-id from the event map.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_flow_expr_16
    {
        public static void eval()
        {
            // RT.var creates the var in that namespace if it is not already there, so eval can run
            // before game-flow defines it.
            var v = RT.var("nornerio.integrated-client.design.game.game-flow", "on-perform-stop");
            // Binds game-flow/on-perform-stop to a new handler instance.
            v.bindRoot(new OnPerformStopHandler());
            // The doc string says this handler hides the perform from downstream code by
            // re-emitting it as a more specific game event.
            v.setMeta(RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { RT.vector(new object[] { RT.mapUniqueKeys(new object[] { Keyword.intern("design", "keys"), RT.vector(new object[] { Symbol.intern(null, "real-time-game-id") }) }), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "perform-id") }) }) }) }), Keyword.intern(null, "doc"), "游戏结束的perform完成后，输出语义更准确的事件，隔离perform。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 323, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 328, Keyword.intern(null, "end-column"), 48 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 323, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj" }));
        }
    }
}
