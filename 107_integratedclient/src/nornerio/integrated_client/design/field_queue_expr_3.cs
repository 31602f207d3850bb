/*
 * Registers GameEntranceLinkMethod as the open-bridge-view-link case for dispatch value
 * :bridge-view-id/game-entrance, replacing any method already registered for that value.
 */
using Magic;
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_3
    {
        public static void eval()
        {
((MultiFn)RT.var("nornerio.integrated-client.legacy-view","open-bridge-view-link").getRawRoot()).addMethod(Keyword.intern("bridge-view-id","game-entrance"),(IFn)new global::GameEntranceLinkMethod());
        }
    }
}
