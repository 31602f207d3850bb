/// <summary>
/// Sets up the nornerio.hyperlink namespace first, then evaluates the hyperlink definition steps in
/// a fixed order.
/// </summary>
public static class Bootstrapper
{
    public static void Initialize()
    {
        nornerio.client.db_context.opener_expr_0.eval();
        nornerio.hyperlink_expr_0.eval();
        nornerio.hyperlink_expr_1.eval();
        nornerio.hyperlink_expr_2.eval();
        nornerio.hyperlink_expr_3.eval();
    }
}
