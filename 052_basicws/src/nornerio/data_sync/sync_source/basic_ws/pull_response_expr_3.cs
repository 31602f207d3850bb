/*
 * Adds NullResponseHandler under the :default dispatch value of the handle-pull-response
 * multimethod, whose Var root must already be a MultiFn.
 */
using System.Runtime;
using clojure.lang;

namespace nornerio.data_sync.sync_source.basic_ws
{
    public static class pull_response_expr_3
    {
        public static void eval()
        {
            ((MultiFn)(object)RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "handle-pull-response").getRawRoot()).addMethod((object)Keyword.intern((string)null, "default"), (IFn)new NullResponseHandler());
        }
    }
}
