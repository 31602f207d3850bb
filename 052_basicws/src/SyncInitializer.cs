/*
 * Runs namespace setup and then the pull-response steps in order; later steps cast
 * handle-pull-response's root to MultiFn.
 */
using System.Runtime;
using clojure.lang;
using nornerio.data_sync.sync_source.basic_ws;

public static class SyncInitializer
{
    public static void Initialize()
    {
        handle_event_expr_0.eval();
        pull_response_expr_1.eval();
        pull_response_expr_2.eval();
        pull_response_expr_3.eval();
        pull_response_expr_4.eval();
        pull_response_expr_5.eval();
    }
}
