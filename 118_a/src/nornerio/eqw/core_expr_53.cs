/*
 * Provides a static Evaluate step whose body does nothing when it is called.
 */
namespace nornerio.eqw
{
    public static class core_expr_53
    {
        
        public static void Evaluate()
        {
        }
        
    }
}
