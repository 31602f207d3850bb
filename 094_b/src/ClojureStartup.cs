/*
 * Runs three generated top-level expressions in order, starting with namespace setup.
 */
using System.Collections.Concurrent;
using System.Dynamic;
using clojure.lang;

public static class ClojureStartup
{
    public static void Initialize()
    {
        global::nornerio.core_expr_27.eval();
        global::nornerio.integrated_client_expr_36.eval();
        global::nornerio.integrated_client_expr_37.eval();
    }
}
