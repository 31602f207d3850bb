/*
 * Defines the game-audio var audio-out-cards-few. Its root value becomes a small map that marks it
 * as an audio hyperlink with an audio id of the same name, and its metadata holds a doc string and
 * where the definition sits in the source. Anything that reads the var needs Define to have run
 * first.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_19
    {
        public static void Define()
        {
            // RT.var looks the var up by namespace and name and interns it if it is absent, so a
            // second call to Define reuses the same var.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-out-cards-few");
            // The key :audio-id is unqualified, but its value carries the audio-id namespace, so
            // the id reads as :audio-id/audio-out-cards-few.
            var.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern("hyperlink", "type"),
                Keyword.intern("hyperlink.type", "audio"),
                Keyword.intern(null, "audio-id"),
                Keyword.intern("audio-id", "audio-out-cards-few")
            }));
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "doc"),
                "打牌音效（少牌）",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    199,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    201,
                    Keyword.intern(null, "end-column"),
                    83
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                199,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
