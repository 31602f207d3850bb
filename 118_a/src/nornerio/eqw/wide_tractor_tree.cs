/*
 * Load-time step that binds the var wide-tractor-tree to a new WideTractorTree and attaches
 * metadata. This is the same var that MultiTractorsTree resolves in its static constructor.
 * core_expr_88.eval has no body.
 */
#pragma warning disable 109
namespace nornerio.eqw
{
	public static class core_expr_87
	{
		public static void eval()
		{
			// RT.var finds or creates the var, so binding does not depend on an earlier
			// declaration.
			clojure.lang.Var _AT_wide_tractor_tree = clojure.lang.RT.var("nornerio.eqw.core", "wide-tractor-tree");
			// bindRoot replaces the root value seen by every thread that has no thread binding of
			// its own.
			_AT_wide_tractor_tree.bindRoot(
				new WideTractorTree()
			);
			// Metadata: :arglists gives four parameters, with the tractor type destructured to
			// expose level, matching HasArity 4. :doc lists the cases invoke routes between,
			// including the shared case settled by intersection-tree: shared pairs are forced, and
			// each child is a candidate minus the shared part. The remaining keys give source
			// position and file.
			_AT_wide_tractor_tree.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "f-card-rank"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.Symbol.intern((string)null, "level"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "tractor-type") }), clojure.lang.Symbol.intern((string)null, "cards") }) }), clojure.lang.Keyword.intern((string)null, "doc"), "计算广义拖拉机牌型跟牌树，对子视为长度为 1 的拖拉机，需满足以下条件\n   * 只有1个长拖拉机时，必须拆成短拖拉机出\n   * 同时有1个长拖拉机和1个长度相等的拖拉机，可以选择拆长拖拉机或出刚好匹配的拖拉机\n   * 正好有1个长度相等的拖拉机时，必出\n   * 只有一个短拖拉机，必出，同时用其他对子补张，没有对子用单牌凑数\n   * 有多个短拖拉机时，根据长度的不同有不同的出牌规则和补齐规则\n     * 出牌规则\n       * 长度不等时，长拖拉机必出，然后根据缺的对子数量决定如何补牌\n       * 长度相等时，可以出任意一个，然后根据缺少的对子数量决定如何补牌\n     * 补齐规则\n       * 只缺1对时，将短拖拉机拆成对子出或出其他对子\n       * 缺2对及以上时，优先出拖拉机，如果不够，再用对子来补\n   * 没有拖拉机时，优先出对子，对子不够时用单牌凑数\n   * 多个等长候选共享对子时（如同花色 4 对相邻常主），共享对子必出，\n     children 为各候选去掉共享部分后的差集", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), ((object)1281), clojure.lang.Keyword.intern((string)null, "start-column"), ((object)2), clojure.lang.Keyword.intern((string)null, "end-line"), ((object)1314), clojure.lang.Keyword.intern((string)null, "end-column"), ((object)90) }), clojure.lang.Keyword.intern((string)null, "column"), ((object)2), clojure.lang.Keyword.intern((string)null, "line"), ((object)1281), clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
		}
	}

	public static class core_expr_88
	{

		public static void eval()
		{
		}
	}
}

#pragma warning restore 109
