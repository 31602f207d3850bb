/*
 * Binds append-history to a new AppendHistoryFunction, a two-argument function taking
 * field-history and view, and records that argument list in the var's metadata.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_6
    {
        public static void eval()
        {
Var append_history = RT.var("nornerio.integrated-client.design.field-queue","append-history");
// Each run creates a fresh function object, so running this step again replaces the root instead
// of keeping the earlier instance.
append_history.bindRoot(new global::AppendHistoryFunction());
append_history.setMeta(RT.mapUniqueKeys(Keyword.intern(null,"arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null,"field-history"),Symbol.intern(null,"view"))})
,Keyword.intern(null,"source-span"), RT.mapUniqueKeys(Keyword.intern(null,"start-line"), 91,Keyword.intern(null,"start-column"), 2,Keyword.intern(null,"end-line"), 95,Keyword.intern(null,"end-column"), 11)
,Keyword.intern(null,"column"), 2,Keyword.intern(null,"line"), 91,Keyword.intern(null,"file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
));
        }
    }
}
