/*
 * Interns audio-got-score and binds its root to a map that tags the var as an audio hyperlink with
 * id :audio-id/audio-got-score. It then sets metadata giving a doc entry and the place where the
 * definition starts and ends.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_21
    {
        public static void Define()
        {
            // Interning by the same namespace and name always yields the one shared var, whichever
            // class defines it.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-got-score");
            // bindRoot replaces any earlier root value, so if Define runs again the map is
            // rebuilt. The keywords are equal to the earlier ones, so readers see an equivalent
            // value.
            var.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern("hyperlink", "type"),
                Keyword.intern("hyperlink.type", "audio"),
                Keyword.intern(null, "audio-id"),
                Keyword.intern("audio-id", "audio-got-score")
            }));
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "doc"),
                "得分音效",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    207,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    209,
                    Keyword.intern(null, "end-column"),
                    79
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                207,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
