/// <summary>
/// core_expr_2.Load runs first, which switches the current namespace to editscript.util.index and
/// adds it to loaded-libs. Then index_expr_0 through index_expr_10 are evaluated in numeric order.
/// </summary>
public static class IndexInitializer {

	public static void Initialize() {
		global::editscript.core_expr_2.Load();
		global::editscript.util.index_expr_0.eval();
		global::editscript.util.index_expr_1.eval();
		global::editscript.util.index_expr_2.eval();
		global::editscript.util.index_expr_3.eval();
		global::editscript.util.index_expr_4.eval();
		global::editscript.util.index_expr_5.eval();
		global::editscript.util.index_expr_6.eval();
		global::editscript.util.index_expr_7.eval();
		global::editscript.util.index_expr_8.eval();
		global::editscript.util.index_expr_9.eval();
		global::editscript.util.index_expr_10.eval();
	}

}
