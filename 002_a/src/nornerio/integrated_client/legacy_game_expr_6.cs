/*
 * Makes a ComboIdToKeyword the root of combo-id->combo-keyword and records its metadata, including
 * a two-parameter arglist, [game-type combo-id].
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_6
    {
        public static void eval()
        {
            RT.var("nornerio.integrated-client.legacy-game", "combo-id->combo-keyword").bindRoot(new ComboIdToKeyword());
            // The metadata is built directly as a PersistentArrayMap from alternating keys and
            // values, so the array must keep an even length.
            var meta = (IPersistentMap)new PersistentArrayMap(new object[]{Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "game-type"), Symbol.intern(null, "combo-id"))}), Keyword.intern(null, "doc"), "支持斗地主、跑得快、跑得快15", Keyword.intern(null, "source-span"), new PersistentArrayMap(new object[]{Keyword.intern(null, "start-line"), 63, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 101, Keyword.intern(null, "end-column"), 28}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 63, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"});
            // RT.var returns the same interned var bound above, so this metadata lands on the
            // function just installed.
            RT.var("nornerio.integrated-client.legacy-game", "combo-id->combo-keyword").setMeta(meta);
        }
    }
}
