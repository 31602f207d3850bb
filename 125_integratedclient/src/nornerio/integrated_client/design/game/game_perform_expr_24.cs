/*
 * Defines the Clojure var fast-next-game-hyperlinks in the game-perform namespace as a fixed
 * two-step sequence: a fast-next-game marker map followed by a perform-closer map aimed at
 * new-game-finish.
 */
using clojure.lang;
#pragma warning disable 1591

namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_24
    {
        public static void eval()
        {
        {
                var fastNextGameHyperlinksVar =
                 RT.var("nornerio.integrated-client.design.game.game-perform", "fast-next-game-hyperlinks");
                // Vector order is kept, so index 0 is the marker and index 1 is the closer.
                // game_perform_expr_25 reads this root into its on-click, so this binding must
                // exist first.
                fastNextGameHyperlinksVar.bindRoot(RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "fast-next-game")), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "perform-closer"), Keyword.intern(null, "perform-id"), Keyword.intern("perform-id", "new-game-finish"))));
                // setMeta replaces any earlier metadata on the var with a doc string and the
                // source position.
                fastNextGameHyperlinksVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "快速下一局触发的超链接序列：标记 + 关闭演出。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 252, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 256, Keyword.intern(null, "end-column"), 51), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 252, Keyword.intern(null, "file"), "/Users/builder/builds/RUNNER/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
            }
        }
    }
}
