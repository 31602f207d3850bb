/*
 * Defines audio-chong-guan, binding it to a map that marks it as an audio link and names its audio
 * id after the var. Metadata carries a doc entry and the definition's start and end position.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_24
    {
        public static void Define()
        {
            // The var name is used as it stands, and the audio-id keyword below uses the same
            // string.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-chong-guan");
            // The map has exactly two entries, :hyperlink/type and :audio-id. Nothing else is
            // stored on the value.
            var.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern("hyperlink", "type"),
                Keyword.intern("hyperlink.type", "audio"),
                Keyword.intern(null, "audio-id"),
                Keyword.intern("audio-id", "audio-chong-guan")
            }));
            // The span goes from 219:2 to 221:80, three lines in total. :line is 219 and :column
            // is 2, matching its start.
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "doc"),
                "冲关音效",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    219,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    221,
                    Keyword.intern(null, "end-column"),
                    80
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                219,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
