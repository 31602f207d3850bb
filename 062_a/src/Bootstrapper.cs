/*
 * Runs namespace setup first, because the event namespace must be loaded before its multimethod
 * gets a method.
 */
using System;
using clojure.lang;

[Serializable]
public static class Bootstrapper
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_11.eval();
        nornerio.data_sync.sync_source.game_sse_expr_0.eval();
        nornerio.data_sync.sync_source.game_sse_expr_1.eval();
    }
}
