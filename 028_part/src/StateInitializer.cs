public static class StateInitializer
{
    /// <summary>
    /// The module expressions are evaluated in this order; the state expressions run after the
    /// event expression has loaded.
    /// </summary>
    public static void Initialize()
    {
        a.event_expr_0.eval();
        a.@event.state_expr_0.eval();
        a.@event.state_expr_1.eval();
    }
}
