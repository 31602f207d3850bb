/*
 * Builds system-map, a one-entry map that exposes the current root of the var gender->audio-tag
 * under the key :design/f-gender->audio-tag. The value is read once, when Define runs, so
 * gender->audio-tag must be bound before this. A later change to that var's root does not reach
 * this map.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    public static class game_audio_expr_26
    {
        public static void Define()
        {
            // Unlike the audio vars, system-map carries no :doc entry in its metadata.
            Var var = RT.var("nornerio.integrated-client.design.game.game-audio", "system-map");
            // getRawRoot ignores thread bindings and returns the root value itself. If
            // gender->audio-tag had no root yet, Clojure would store its unbound placeholder here.
            var.bindRoot(
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern("design", "f-gender->audio-tag"),
                    RT.var("nornerio.integrated-client.design.game.game-audio", "gender->audio-tag").getRawRoot()
                })
            );
            var.setMeta((APersistentMap)RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "source-span"),
                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"),
                    227,
                    Keyword.intern(null, "start-column"),
                    2,
                    Keyword.intern(null, "end-line"),
                    228,
                    Keyword.intern(null, "end-column"),
                    51
                }),
                Keyword.intern(null, "column"),
                2,
                Keyword.intern(null, "line"),
                227,
                Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj"
            }));
        }
    }
}
