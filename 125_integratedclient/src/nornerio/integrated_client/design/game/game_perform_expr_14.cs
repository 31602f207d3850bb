/*
 * Binds a lookup map as the root of a var in the game-perform namespace, then attaches
 * source-position metadata to that var; running eval again rebinds the same root.
 */
namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_14
    {
        static public void eval() {
            // Defines cnt->str, mapping bomb card counts 5 to 8 to Chinese numerals.
            // CombiTypeNameFunction reads it when naming bombs. The metadata only records the
            // source position.
            clojure.lang.Var cntToStrVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform",
            "cnt->str");
            // mapUniqueKeys reads the array as alternating key and value entries; counts below 5
            // or above 8 have no entry, so a lookup for them yields nil unless a default is
            // supplied.
            cntToStrVar.bindRoot(clojure.lang.RT.mapUniqueKeys(new object[] {5L, "五", 6L, "六", 7L, "七", 8L, "八"}));
            // The nested span map gives start and end line and column, beside flat line, column
            // and file keys.
            cntToStrVar.setMeta(clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern(null, "source-span"),
            clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "start-line"), 161, clojure.lang.Keyword.intern(
            null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 161, clojure.lang.Keyword.intern(null,
            "end-column"), 41}), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"),
            161, clojure.lang.Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"}));
        }
    }
}
