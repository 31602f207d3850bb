namespace nornerio.eqw
{
    public static class ending_expr_63
    {
        /// <summary>
        /// This eval has no effect.
        /// </summary>
        public static void eval()
        {
        }
    }
}
