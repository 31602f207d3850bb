public static class EventBootstrap {
	public static void Initialize() {
		// Switches into the nornerio.event namespace first, so every later expression is defined
		// inside it; the a.event_expr steps run in this fixed order after it.
		b.core_expr_30.Evaluate();
		a.event_expr_3.eval();
		a.event_expr_4.eval();
		a.event_expr_5.eval();
		a.event_expr_6.eval();
		a.event_expr_7.eval();
		a.event_expr_8.eval();
		a.event_expr_9.eval();
		a.event_expr_10.eval();
		a.event_expr_11.eval();
		a.event_expr_12.eval();
		a.event_expr_13.eval();
		a.event_expr_14.eval();
		a.event_expr_15.eval();
		a.event_expr_16.eval();
		a.event_expr_17.eval();
		a.event_expr_18.eval();
		a.event_expr_19.eval();
	}
}
