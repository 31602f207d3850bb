namespace nornerio.eqw {
    /// <summary>
    /// This evaluation step binds nothing and has no effects.
    /// </summary>
    public static class core_expr_104 {
        public static void eval() { }
    }
}
