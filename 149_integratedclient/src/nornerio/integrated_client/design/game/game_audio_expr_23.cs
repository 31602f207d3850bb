/*
 * Sets up the var audio-give-up-bgm. Its root value is an audio-hyperlink map whose id keyword
 * repeats the var name, and its metadata records a doc string and the definition's location. It is
 * the same three-step shape as the other definitions: intern, bindRoot, setMeta.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_23
    {
        public static void Define()
        {
            // The var keeps the -bgm suffix, and the audio id below carries it as well, so the two
            // names stay identical.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-give-up-bgm");
            // Keyword.intern returns the shared keyword instance for a given namespace and name,
            // so equality checks against this map compare identical keywords.
            var.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern("hyperlink", "type"),
                Keyword.intern("hyperlink.type", "audio"),
                Keyword.intern(null, "audio-id"),
                Keyword.intern("audio-id", "audio-give-up-bgm")
            }));
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "doc"),
                "投降 BGM",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    215,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    217,
                    Keyword.intern(null, "end-column"),
                    81
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                215,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
