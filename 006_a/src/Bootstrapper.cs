/*
 * Sets up the nornerio.data-sync namespace, then calls data_sync_expr_2.eval.
 */
using clojure.lang;

public static class Bootstrapper
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_4.Evaluate();
        nornerio.data_sync_expr_2.eval();
    }
}
