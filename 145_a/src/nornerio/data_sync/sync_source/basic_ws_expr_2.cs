/*
 * Adds RegisterServerEventsEffects to the sync-resp-event->effects multimethod under the
 * :op-id/register-server-events dispatch value.
 */
using clojure.lang;

namespace nornerio.data_sync.sync_source{
public static class basic_ws_expr_2 {

    public static void eval() {
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "register-server-events"), new RegisterServerEventsEffects());
        }
    }
}
}
