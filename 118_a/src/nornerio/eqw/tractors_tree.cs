/*
 * Load-time step that binds the var tractors-tree to a new TractorsTree and sets its metadata.
 * WideTractorTree calls tractors-tree through that var, so core_expr_85.eval has to run before
 * that first call. core_expr_86.eval is empty.
 */
#pragma warning disable 109
namespace nornerio.eqw
{
	public static class core_expr_85
	{
		public static void eval()
		{
			// RT.var creates the var if it does not exist yet.
			clojure.lang.Var _AT_tractors_tree = clojure.lang.RT.var("nornerio.eqw.core", "tractors-tree");
			// Each call installs a fresh instance as the root, and callers using getRawRoot see it
			// at once.
			_AT_tractors_tree.bindRoot(
				new TractorsTree()
			);
			// Metadata: :arglists lists six parameters ending in pairs and singles, matching
			// HasArity 6. :doc describes the three cases by total card count that invoke follows.
			// The other keys record where the definition sits.
			_AT_tractors_tree.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { (clojure.lang.Keyword.intern((string)null, "arglists")), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "f-card-rank"), clojure.lang.Symbol.intern((string)null, "tractors"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.Symbol.intern((string)null, "level"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "tractor-type") }), clojure.lang.Symbol.intern((string)null, "pairs"), clojure.lang.Symbol.intern((string)null, "singles") }) }), (clojure.lang.Keyword.intern((string)null, "doc")), "从多拖拉机 `tractors` 生成跟牌树，根据全部拖拉机的总张数分三种情况\n   * 总张数大于目标张数时，分析每个拖拉机的情况，分别处理，细节参考 `multi-tractors-tree`\n   * 总张数等于目标张数时，所有拖拉机全出\n   * 总张数小于目标张数时，所有拖拉机全出，并从对子 `pairs`、单张 `singles` 中凑张", (clojure.lang.Keyword.intern((string)null, "source-span")), (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string)null, "start-line"), ((object)1243), clojure.lang.Keyword.intern((string)null, "start-column"), ((object)2), clojure.lang.Keyword.intern((string)null, "end-line"), ((object)1256), clojure.lang.Keyword.intern((string)null, "end-column"), ((object)92) }), (clojure.lang.Keyword.intern((string)null, "column")), ((object)2), (clojure.lang.Keyword.intern((string)null, "line")), ((object)1243), (clojure.lang.Keyword.intern((string)null, "file")), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" }));
		}
	}

	public static class core_expr_86
	{

		public static void eval()
		{
		}
	}
}

#pragma warning restore 109
