/*
 * Registers card-rank in nornerio.eqw.core. Register interns the var, binds a new CardRankFn as
 * its root and sets metadata. The arglists show two map arguments. The first is a state,
 * destructured for main-suit and kept whole as state. The second is a card, destructured for suit
 * and num. The doc string describes how a rank is found when the state has no card-order entry.
 */
namespace nornerio.eqw;

public static class core_expr_41
{
	/// <summary>
	/// Binds card-rank with arity 2 (state, card) and its metadata.
	/// </summary>
	public static void Register()
	{
		// Only the var is fixed here. What card-rank computes is up to CardRankFn, and the
		// metadata has no effect on calls.
		global::clojure.lang.Var cardRankVar = global::clojure.lang.RT.var("nornerio.eqw.core", "card-rank");
		// Each Register makes a fresh CardRankFn, so reloading the namespace replaces the root
		// instead of reusing the old instance.
		cardRankVar.bindRoot(new CardRankFn());
		// Doc describes states lacking :card-order; CardRankFn handles that by calling card-order
		// at rank time.
		cardRankVar.setMeta((global::clojure.lang.IPersistentMap)new global::clojure.lang.PersistentArrayMap(new object[12]
		{
			global::clojure.lang.Keyword.intern(null, "arglists"),
			global::clojure.lang.PersistentList.create(new global::clojure.lang.APersistentVector[1]
			{
				(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector((object)new global::clojure.lang.PersistentArrayMap(new object[4]
				{
					global::clojure.lang.Keyword.intern(null, "keys"),
					global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "main-suit")),
					global::clojure.lang.Keyword.intern(null, "as"),
					global::clojure.lang.Symbol.intern(null, "state")
				}), (object)new global::clojure.lang.PersistentArrayMap(new object[2]
				{
					global::clojure.lang.Keyword.intern(null, "keys"),
					global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "suit"), (object)global::clojure.lang.Symbol.intern(null, "num"))
				}))
			}),
			global::clojure.lang.Keyword.intern(null, "doc"),
			"返回单张牌的大小等级。当 :card-order 缺失时（1.7.0 state），\n   从 :constant-main-order 和 :non-main-order 构建等价 map。\n   兼容说明：:card-order 是 1.8.0 新增字段，灰度发布期间 game-operation 需同时处理新旧数据。",
			global::clojure.lang.Keyword.intern(null, "source-span"),
			new global::clojure.lang.PersistentArrayMap(new object[8]
			{
				global::clojure.lang.Keyword.intern(null, "start-line"),
				558,
				global::clojure.lang.Keyword.intern(null, "start-column"),
				2,
				global::clojure.lang.Keyword.intern(null, "end-line"),
				564,
				global::clojure.lang.Keyword.intern(null, "end-column"),
				58
			}),
			global::clojure.lang.Keyword.intern(null, "column"),
			2,
			global::clojure.lang.Keyword.intern(null, "line"),
			558,
			global::clojure.lang.Keyword.intern(null, "file"),
			"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
		}));
	}
}
