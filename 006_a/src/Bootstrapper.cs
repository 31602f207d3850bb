using clojure.lang;

public static class Bootstrapper
{
    public static void Initialize()
    {
        // The namespace is switched and its dependencies required before the stop-sync definition
        // is evaluated, so the vars that definition resolves already exist.
        a.integrated_client_expr_4.Evaluate();
        a.data_sync_expr_2.eval();
    }
}
