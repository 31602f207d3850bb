/*
 * Binds the var field-sort-index to a new FieldSortIndexFunction and attaches its arglists and
 * location metadata.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_4
    {
        public static void eval()
        {
Var field_sort_index = RT.var("nornerio.integrated-client.design.field-queue","field-sort-index");
// bindRoot changes the root for all callers at once; the function classes here read roots per
// call, so they see the new function on their next call.
field_sort_index.bindRoot(new global::FieldSortIndexFunction());
// The arglists entry only describes the {:field/keys [bet-count sort-index]} argument for tooling;
// it does not check arguments.
field_sort_index.setMeta(RT.mapUniqueKeys(Keyword.intern(null,"arglists"), PersistentList.create(new object[]{RT.vector(RT.mapUniqueKeys(Keyword.intern("field","keys"), RT.vector(Symbol.intern(null,"bet-count"),Symbol.intern(null,"sort-index"))))})
,Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 81,Keyword.intern(null,"start-column"), 2,Keyword.intern(null,"end-line"), 83,Keyword.intern(null,"end-column"), 31)
,Keyword.intern(null,"column"), 2,Keyword.intern(null,"line"), 81,Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
));
        }
    }
}
