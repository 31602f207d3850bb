/*
 * Creates the message->effect multimethod only if none exists. It must run before any eval that
 * calls addMethod on it, since those cast the root to MultiFn.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_8
    {
        public static void eval()
        {
            Var effectVar = RT.var("nornerio.integrated-client.legacy-game", "message->effect");
            // Only :file is set here; it is set again after a fresh bind.
            effectVar.setMeta(((IPersistentMap)(new PersistentArrayMap(new object[]{Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"}))));
            // Skipping the rebuild when a MultiFn is already bound keeps every method already
            // added; rebinding would drop them.
            if(!(((effectVar.hasRoot()) && (effectVar.deref() is clojure.lang.MultiFn))))
            {
                Var multiVar = RT.var("nornerio.integrated-client.legacy-game", "message->effect");
                // The default dispatch value is :default, which legacy_game_expr_9 fills with
                // DefaultEffect; the global-hierarchy var is passed as the hierarchy.
                multiVar.bindRoot(new clojure.lang.MultiFn("message->effect", (IFn)new FirstArgument().withMeta(((IPersistentMap)(new PersistentArrayMap(new object[]{Keyword.intern(null, "line"), 113, Keyword.intern(null, "column"), 28, Keyword.intern(null, "source-span"), new PersistentArrayMap(new object[]{Keyword.intern(null, "start-line"), 113, Keyword.intern(null, "start-column"), 28, Keyword.intern(null, "end-line"), 113, Keyword.intern(null, "end-column"), 64})})))), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                multiVar.setMeta(((IPersistentMap)(new PersistentArrayMap(new object[]{Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"}))));
            }
        }
    }
}
