/*
 * Sets up the sse namespace first, then registers its sync request method.
 */
using clojure.lang;

using Magic.Runtime;
public static class SyncBootstrap
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_6.eval();
        nornerio.data_sync.effect.protocol.sse_expr_0.eval();
    }
}
