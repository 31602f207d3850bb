/*
 * Supplies one bootstrap step whose eval performs no work when called.
 */
namespace nornerio.integrated_client.design
{
    public static class field_queue_expr_1
    {
        public static void eval()
        {
        }
    }
}
