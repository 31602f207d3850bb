/*
 * Load-time step that makes MultiTractorsTree callable by name. TractorsTree depends on this
 * because it reads the var root on every call, so eval must run before that first call or the var
 * is left unbound. core_expr_84.eval has an empty body and does nothing when run.
 */
#pragma warning disable 109
namespace nornerio.eqw
{
	/// <summary>
	/// Binds the var "multi-tractors-tree" in nornerio.eqw.core to a MultiTractorsTree instance, so
	/// callers that look it up through the var reach this implementation.
	/// </summary>
	public static class core_expr_83
	{
		public static void eval()
		{
			// RT.var creates the var if it does not exist yet, so eval works even when nothing has
			// referred to it before.
			clojure.lang.Var _AT_multi_tractors_tree = clojure.lang.RT.var("nornerio.eqw.core", "multi-tractors-tree");
			// Replaces any earlier root, so running eval again swaps in a fresh instance for every
			// caller that reads the root.
			_AT_multi_tractors_tree.bindRoot(
				new MultiTractorsTree()
			);
			// Metadata for tooling. :arglists records the parameters, with the tractor type
			// destructured as [_ level :as tractor-type], which matches invoke reading the second
			// element as n. :doc describes the same case split that invoke makes. The remaining
			// keys record the source position and file.
			_AT_multi_tractors_tree.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { (clojure.lang.Keyword.intern((string)null, "arglists")), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "f-card-rank"), clojure.lang.Symbol.intern((string)null, "tractors"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.Symbol.intern((string)null, "level"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "tractor-type") }), clojure.lang.Symbol.intern((string)null, "pairs") }) }), (clojure.lang.Keyword.intern((string)null, "doc")), "基于多个拖拉机 `tractors` 生成跟牌树，先将多个拖拉机按从长到短排序，\n   然后根据最长的拖拉机的长度的不同，分以下情况处理\n   * 长度等于目标\n     * 最长的拖拉机只有一个，必出\n     * 最长的拖拉机有多个，可以出任意一个\n   * 长度小于目标\n     * 只少 1 对时\n       * 最长的拖拉机只有一个，必出，然后从剩余的牌中选一个对子出\n       * 最长的拖拉机有多个，选一个出，然后从剩余拖拉机和对子中选一个对子出\n     * 少 2 对及以上时\n       * 最长的拖拉机只有一个，必出，然后从剩余的牌中按拖拉机跟牌规则补足缺少的级数\n       * 最长的拖拉机有多个，选一个出，然后从其他拖拉机中补充足缺少的拖拉机\n   * 长度大于目标，过滤出所有长度大于目标等级的拖拉机，可以拆任何一个出", (clojure.lang.Keyword.intern((string)null, "source-span")), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), ((object)1145), clojure.lang.Keyword.intern((string)null, "start-column"), ((object)2), clojure.lang.Keyword.intern((string)null, "end-line"), ((object)1189), clojure.lang.Keyword.intern((string)null, "end-column"), ((object)81) }), (clojure.lang.Keyword.intern((string)null, "column")), ((object)2), (clojure.lang.Keyword.intern((string)null, "line")), ((object)1145), (clojure.lang.Keyword.intern((string)null, "file")), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
		}
	}

	public static class core_expr_84
	{

		public static void eval()
		{
		}
	}
}

#pragma warning restore 109
