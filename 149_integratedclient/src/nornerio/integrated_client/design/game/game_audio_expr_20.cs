/*
 * Gives the var audio-deal-cards an audio-hyperlink map as its root value, plus a doc string and a
 * source location as metadata. It follows the same pattern as the neighbouring audio definitions
 * and differs only in the name, the doc text and the span numbers.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_20
    {
        public static void Define()
        {
            // The namespace string must match the other game-audio definitions exactly, or a
            // separate var would be interned.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-deal-cards");
            // The :hyperlink/type entry says what kind of link this is. The :audio-id entry names
            // the sound as :audio-id/audio-deal-cards.
            var.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern("hyperlink", "type"),
                Keyword.intern("hyperlink.type", "audio"),
                Keyword.intern(null, "audio-id"),
                Keyword.intern("audio-id", "audio-deal-cards")
            }));
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "doc"),
                "发牌音效",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    203,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    205,
                    Keyword.intern(null, "end-column"),
                    80
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                203,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
