/*
 * Binds game-name-map to a new GameNameMapFunction, which indexes a collection of fields by game
 * type and then by name.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_8
    {
        public static void eval()
        {
Var game_name_map = RT.var("nornerio.integrated-client.design.field-queue","game-name-map");
game_name_map.bindRoot(new global::GameNameMapFunction());
// Besides arglists and location, this metadata carries a doc string, so a doc lookup on the var
// returns that text.
game_name_map.setMeta(RT.mapUniqueKeys(Keyword.intern(null,"arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null,"game-fields"))})
,Keyword.intern(null,"doc"), "以game-type为一级索引，name为二级索引", Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 105,Keyword.intern(null,"start-column"), 2,Keyword.intern(null,"end-line"), 110,Keyword.intern(null,"end-column"), 28)
,Keyword.intern(null,"column"), 2,Keyword.intern(null,"line"), 105,Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
));
        }
    }
}
