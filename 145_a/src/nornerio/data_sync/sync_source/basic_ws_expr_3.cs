/*
 * Adds ClearSubsEffectHandler to the stop-sync-event->effects multimethod under the
 * :op-id/register-server-events dispatch value.
 */
using clojure.lang;

namespace nornerio.data_sync.sync_source{
public static class basic_ws_expr_3 {

    public static void eval() {
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "stop-sync-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "register-server-events"), new ClearSubsEffectHandler());
        }
    }
}
}
