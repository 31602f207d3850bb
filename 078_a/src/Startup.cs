using clojure.lang;

/// <summary>Generated entry-point class with initialization function.</summary>
public static class Startup {
    /// <summary>Calls initialization function for all compiled namespaces.</summary>
    public static void Initialize() {
        // The namespace must be entered and core referred before the namespace's own expressions
        // run, so this call stays first.
        nornerio.integrated_client_expr_10.Evaluate();
        nornerio.data_sync.sync_source.game_server_expr_0.eval();
        nornerio.data_sync.sync_source.game_server_expr_1.eval();
        nornerio.data_sync.sync_source.game_server_expr_2.eval();
    }
}
