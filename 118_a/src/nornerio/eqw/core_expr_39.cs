/*
 * Registers card-order in nornerio.eqw.core. Register interns the var, binds a new CardOrderFn as
 * its root, and then attaches arglists, doc and source-span metadata in a twelve-entry
 * PersistentArrayMap. Code that reaches card-order through this var, and not through CardOrderFn
 * directly, gets whatever root was bound last. Running Register a second time therefore swaps in a
 * new instance for all such callers.
 */
namespace nornerio.eqw;

public static class core_expr_39
{
	/// <summary>
	/// Binds card-order; CardRankFn falls back to it through this var when state has no
	/// :card-order.
	/// </summary>
	public static void Register()
	{
		// The var is found by namespace and name, so any other lookup reaches this same var only
		// if both strings agree exactly.
		global::clojure.lang.Var cardOrderVar = global::clojure.lang.RT.var("nornerio.eqw.core", "card-order");
		// The binding happens before setMeta, so the function can be called while the metadata map
		// is still being built.
		cardOrderVar.bindRoot(new CardOrderFn());
		// Arglists show map destructuring of constant-main-order, non-main-order and main-suit.
		cardOrderVar.setMeta((global::clojure.lang.IPersistentMap)new global::clojure.lang.PersistentArrayMap(new object[12]
		{
			global::clojure.lang.Keyword.intern(null, "arglists"),
			global::clojure.lang.PersistentList.create(new global::clojure.lang.APersistentVector[1]
			{
				(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector((object)new global::clojure.lang.PersistentArrayMap(new object[2]
				{
					global::clojure.lang.Keyword.intern(null, "keys"),
					global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "constant-main-order"), (object)global::clojure.lang.Symbol.intern(null, "non-main-order"), (object)global::clojure.lang.Symbol.intern(null, "main-suit"))
				}))
			}),
			global::clojure.lang.Keyword.intern(null, "doc"),
			"生成单张牌的大小顺序表",
			global::clojure.lang.Keyword.intern(null, "source-span"),
			new global::clojure.lang.PersistentArrayMap(new object[8]
			{
				global::clojure.lang.Keyword.intern(null, "start-line"),
				535,
				global::clojure.lang.Keyword.intern(null, "start-column"),
				2,
				global::clojure.lang.Keyword.intern(null, "end-line"),
				545,
				global::clojure.lang.Keyword.intern(null, "end-column"),
				68
			}),
			global::clojure.lang.Keyword.intern(null, "column"),
			2,
			global::clojure.lang.Keyword.intern(null, "line"),
			535,
			global::clojure.lang.Keyword.intern(null, "file"),
			"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
		}));
	}
}
