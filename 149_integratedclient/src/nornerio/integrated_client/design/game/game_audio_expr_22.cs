/*
 * Defines audio-rank-up as a two-entry map: the hyperlink type keyword :hyperlink.type/audio, and
 * the audio id keyword built from the var's own name. Metadata attaches a doc string and a source
 * span, which doc and location tools can read from the var.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_22
    {
        public static void Define()
        {
            // The var name and the name in the audio-id keyword below are the same string.
            // Renaming one without the other would break that pairing.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-rank-up");
            // Both keys of the map are keywords, so lookups must use keywords and not strings.
            var.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern("hyperlink", "type"),
                Keyword.intern("hyperlink.type", "audio"),
                Keyword.intern(null, "audio-id"),
                Keyword.intern("audio-id", "audio-rank-up")
            }));
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "doc"),
                "升档音效",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    211,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    213,
                    Keyword.intern(null, "end-column"),
                    77
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                211,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
