/*
 * Interns audio-choose-host-click and sets its root to an audio-hyperlink map keyed by type and
 * audio id, with the id keyword taken from the var's name. It then sets metadata holding a doc
 * string and the source span. No other state is touched.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_25
    {
        public static void Define()
        {
            // This name is the longest of the audio ids here, which is why its span below ends at
            // column 87 rather than around 80.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "audio-choose-host-click");
            // The audio id becomes :audio-id/audio-choose-host-click, namespaced under audio-id,
            // while the map key stays the plain :audio-id.
            var.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern("hyperlink", "type"),
                Keyword.intern("hyperlink.type", "audio"),
                Keyword.intern(null, "audio-id"),
                Keyword.intern("audio-id", "audio-choose-host-click")
            }));
            // Span 223:2 to 225:87. The doc string is the first metadata entry, and :file names
            // the source the span refers to.
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "doc"),
                "选主按钮音效",
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    223,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    225,
                    Keyword.intern(null, "end-column"),
                    87
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                223,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
