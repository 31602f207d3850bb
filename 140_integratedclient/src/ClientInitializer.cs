/// <summary>
/// Runs the namespace setup first, then binds the three functions, the pull pattern and the system map
/// that later code looks up by var name.
/// </summary>
public static class ClientInitializer
{
    public static void Initialize()
    {
        // Must run before the other evals, which bind vars inside the namespace this step creates.
        nornerio.integrated_client.design_expr_15.eval();
        nornerio.integrated_client.design.sync_basic_data_after_auth_expr_0.eval();
        nornerio.integrated_client.design.sync_basic_data_after_auth_expr_1.eval();
        nornerio.integrated_client.design.sync_basic_data_after_auth_expr_2.eval();
        nornerio.integrated_client.design.sync_basic_data_after_auth_expr_3.eval();
        nornerio.integrated_client.design.sync_basic_data_after_auth_expr_4.eval();
    }
}
