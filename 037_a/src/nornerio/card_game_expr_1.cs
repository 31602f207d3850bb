/*
 * Creates the old+delta->new multimethod in nornerio.card-game, dispatching on its first argument,
 * unless the var already holds a multimethod. It also tags the var with its source file.
 */
namespace nornerio
{
    public static class card_game_expr_1
    {
        public static void eval()
        {
            global::clojure.lang.Var m = global::clojure.lang.RT.var("nornerio.card-game", "old+delta->new");
            // This :file metadata is set on every run, even when the existing multimethod is kept
            // below.
            m.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"file"),(@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj")));

            global::clojure.lang.Var f = ((global::clojure.lang.Var)m);
            bool g = f.hasRoot();
            // Only an unbound var, or one holding something other than a MultiFn, is rebound.
            // Keeping an existing MultiFn preserves the methods already added to it when this step
            // runs again.
            if (!(g?(f).deref() is global::clojure.lang.MultiFn:g))
            {
                    global::clojure.lang.Var vx = global::clojure.lang.RT.var("nornerio.card-game", "old+delta->new");
                    // FirstArgumentSelector makes the update type the dispatch value, :default
                    // names the dispatch value of the fallback method, and global-hierarchy
                    // supplies the isa? relations used when matching. The line and column map is
                    // only position metadata on the dispatch function.
                    vx.bindRoot(new global::clojure.lang.MultiFn("old+delta->new", (global::clojure.lang.IFn)((global::clojure.lang.IObj)((global::clojure.lang.IObj)(new global::FirstArgumentSelector()))).withMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"line"),(global::System.Object)62,global::clojure.lang.Keyword.intern((global::System.String)null,"column"),(global::System.Object)27,global::clojure.lang.Keyword.intern((global::System.String)null,"source-span"),global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(global::System.Object)62,global::clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(global::System.Object)27,global::clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(global::System.Object)62,global::clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(global::System.Object)66))), ((global::clojure.lang.Keyword.intern((global::System.String)null,"default"))), (((global::clojure.lang.IRef)global::clojure.lang.RT.var("clojure.core", "global-hierarchy")))));
                                // setMeta replaces the var's whole metadata map, leaving only
                                // :file.
                                vx.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"file"),(@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj")));
            }
        }
    }
}
