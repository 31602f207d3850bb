/*
 * Defines fast-next-game-view as a bridge-view map for the fast-next-game view whose on-click is
 * the hyperlink vector bound by game_perform_expr_24.
 */
using clojure.lang;
#pragma warning disable 1591

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_25
    {
        public static void eval()
        {
        {
                var fastNextGameViewVar =
                 RT.var("nornerio.integrated-client.design.game.game-perform", "fast-next-game-view");
                // getRawRoot reads the other var's root once, at this moment. DesignLoader runs
                // expr_24 just before this, so on-click holds that two-map vector. A later
                // rebinding of fast-next-game-hyperlinks would not reach the map already stored
                // here.
                fastNextGameViewVar.bindRoot(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "fast-next-game"), Keyword.intern(null, "on-click"), RT.var("nornerio.integrated-client.design.game.game-perform", "fast-next-game-hyperlinks").getRawRoot()));
                fastNextGameViewVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "快速下一局按钮视图。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 258, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 262, Keyword.intern(null, "end-column"), 47), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 258, Keyword.intern(null, "file"), "/Users/builder/builds/RUNNER/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
            }
        }
    }
}
