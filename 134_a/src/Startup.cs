/// <summary>
/// Runs four namespace load steps in a fixed order when called.
/// </summary>
public static class Startup
{
    public static void Initialize()
    {
        nornerio.integrated_client_expr_31.eval();
        norsavel.big_two_api_expr_1.eval();
        norsavel.big_two_api_expr_2.eval();
        norsavel.big_two_api_expr_3.eval();
    }
}
