/*
 * Binds game-sort-index to a new GameSortIndexFunction taking legacy-game-history, game-type and
 * field-views, and records that argument list in metadata.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_7
    {
        public static void eval()
        {
Var game_sort_index = RT.var("nornerio.integrated-client.design.field-queue","game-sort-index");
// The function reads default-game-order's root on each call rather than here, so
// field_queue_expr_5 must have run before the first call, not before this step.
game_sort_index.bindRoot(new global::GameSortIndexFunction());
game_sort_index.setMeta(RT.mapUniqueKeys(Keyword.intern(null,"arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null,"legacy-game-history"),Symbol.intern(null,"game-type"),Symbol.intern(null,"field-views"))})
,Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 97,Keyword.intern(null,"start-column"), 2,Keyword.intern(null,"end-line"), 103,Keyword.intern(null,"end-column"), 63)
,Keyword.intern(null,"column"), 2,Keyword.intern(null,"line"), 97,Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
));
        }
    }
}
