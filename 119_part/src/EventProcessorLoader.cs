/// <summary>
/// Runs the namespace setup steps in order; processor_expr_2 needs ns-str defined by
/// processor_expr_1 before any resolver is invoked.
/// </summary>
public static class EventProcessorLoader {
  public static void Initialize() {
    a.event_expr_2.eval();
    a.@event.processor_expr_0.eval();
    a.@event.processor_expr_1.eval();
    a.@event.processor_expr_2.eval();
  }
}
