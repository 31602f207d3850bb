public static class EventBootstrap {
	public static void Initialize() {
		// Switches into the nornerio.event namespace first, so every later expression is defined
		// inside it; the nornerio.event_expr steps run in this fixed order after it.
		nornerio.core_expr_30.Evaluate();
		nornerio.event_expr_3.eval();
		nornerio.event_expr_4.eval();
		nornerio.event_expr_5.eval();
		nornerio.event_expr_6.eval();
		nornerio.event_expr_7.eval();
		nornerio.event_expr_8.eval();
		nornerio.event_expr_9.eval();
		nornerio.event_expr_10.eval();
		nornerio.event_expr_11.eval();
		nornerio.event_expr_12.eval();
		nornerio.event_expr_13.eval();
		nornerio.event_expr_14.eval();
		nornerio.event_expr_15.eval();
		nornerio.event_expr_16.eval();
		nornerio.event_expr_17.eval();
		nornerio.event_expr_18.eval();
		nornerio.event_expr_19.eval();
	}
}
