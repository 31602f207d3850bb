/*
 * Binds the clear-status-view-on-sub-game-result var in the game-perform namespace to an ordered
 * vector of hyperlink maps. Each map is keyed by interned keywords, so other code can fetch the
 * vector by var name and apply its links in order. The eval method finds or creates the var, sets
 * its root to the vector, and then attaches source-position metadata.
 */
using clojure.lang;
#pragma warning disable 1591

namespace nornerio.integrated_client.design.game
{
    /// <summary>
    /// Defines the shared hyperlinks that hide status overlays after a round result or a dissolve.
    /// </summary>
    public static class game_perform_expr_28
    {
        /// <summary>
        /// Each call finds the same var by namespace and name and builds a fresh vector for its
        /// root. Running it again replaces the previous root instead of adding a second var. Code
        /// that already took the old root with getRawRoot keeps the old vector.
        /// </summary>
        public static void eval()
        {
        {
                // RT.var creates the namespace and the var if they are missing, so this lookup
                // never returns null.
                var clearStatusViewOnSubGameResultVar =
                 RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-result");
                // Clears the countdown and the look-partner-cards flag in the db, deactivates the
                // countdown, player status, managed, avatar close-up and trash-talk views, then
                // runs show-look-partner-ui, which sees the cleared flag. show-look-partner-ui is
                // read when this runs, so it must be bound first.
                clearStatusViewOnSubGameResultVar.bindRoot(RT.vector(RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "db"), Keyword.intern(null, "db-tx"), RT.vector(RT.vector(Keyword.intern("db", "assoc-in"), RT.vector(Keyword.intern(null, "game-view"), Keyword.intern(null, "countdown")), null), RT.vector(Keyword.intern("db", "assoc-in"), RT.vector(Keyword.intern(null, "game-influence-move"), Keyword.intern(null, "look-partner-cards")), null))), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "countdown-view"), Keyword.intern(null, "active"), Magic.Constants.False), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "player-status-view"), Keyword.intern(null, "active"), Magic.Constants.False), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "managed-view"), Keyword.intern(null, "active"), Magic.Constants.False), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "avatar-closeup"), Keyword.intern(null, "active"), Magic.Constants.False), RT.mapUniqueKeys(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "bridge-view"), Keyword.intern(null, "bridge-view-id"), Keyword.intern("bridge-view-id", "trash-talk"), Keyword.intern(null, "active"), Magic.Constants.False), RT.var("nornerio.integrated-client.design.game.game-perform", "show-look-partner-ui").getRawRoot()));
                // setMeta runs after bindRoot and replaces any earlier metadata on the var rather
                // than merging with it. The map only records where the definition sits in its
                // source file, and the hyperlink vector does not depend on it.
                clearStatusViewOnSubGameResultVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 287, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 306, Keyword.intern(null, "end-column"), 26), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 287, Keyword.intern(null, "file"), "/Users/builder/builds/RUNNER/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"));
            }
        }
    }
}
