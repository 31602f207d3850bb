public static class IndexInitializer {

	public static void Initialize() {
		// The namespace has to exist and be current before the expression steps run.
		global::IndexLoaders.core_expr_2.Load();
		// The steps run in the order shown, and later steps may rely on vars that earlier steps
		// defined.
		global::IndexLoaders.util.index_expr_0.eval();
		global::IndexLoaders.util.index_expr_1.eval();
		global::IndexLoaders.util.index_expr_2.eval();
		global::IndexLoaders.util.index_expr_3.eval();
		global::IndexLoaders.util.index_expr_4.eval();
		global::IndexLoaders.util.index_expr_5.eval();
		global::IndexLoaders.util.index_expr_6.eval();
		global::IndexLoaders.util.index_expr_7.eval();
		global::IndexLoaders.util.index_expr_8.eval();
		global::IndexLoaders.util.index_expr_9.eval();
		global::IndexLoaders.util.index_expr_10.eval();
	}

}
