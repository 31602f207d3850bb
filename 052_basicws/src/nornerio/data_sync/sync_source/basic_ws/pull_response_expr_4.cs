/*
 * Adds SubscribeEffectHandler as the handle-pull-response method for dispatch value :subscribe;
 * addMethod replaces any method already there.
 */
using System.Runtime;
using clojure.lang;

namespace nornerio.data_sync.sync_source.basic_ws
{
    public static class pull_response_expr_4
    {
        public static void eval() {
            ((MultiFn)(object)RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "handle-pull-response").getRawRoot()).addMethod((object)Keyword.intern((string)null, "subscribe"), (IFn)new SubscribeEffectHandler());
        }
    }
}
