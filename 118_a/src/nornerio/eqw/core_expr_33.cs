/*
 * Binds has-unknown-cards? in nornerio.eqw.core to a HasUnknownCardsFn instance and sets metadata
 * whose doc string describes checking whether cards include an unknown card, so that validation
 * can be skipped for mixed state.
 */
namespace nornerio.eqw;

public static class core_expr_33
{
	public static void Register()
	{
		// RT.var creates the var when it is missing, so this can run first.
		global::clojure.lang.Var hasUnknownVar = global::clojure.lang.RT.var("nornerio.eqw.core", "has-unknown-cards?");
		hasUnknownVar.bindRoot(new HasUnknownCardsFn());
		// Six alternating key/value pairs: one argument list with the single parameter cards, the
		// doc string, and position entries.
		hasUnknownVar.setMeta((global::clojure.lang.IPersistentMap)new global::clojure.lang.PersistentArrayMap(new object[12]
		{
			global::clojure.lang.Keyword.intern(null, "arglists"),
			global::clojure.lang.PersistentList.create(new global::clojure.lang.APersistentVector[1]
			{
				(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "cards"))
			}),
			global::clojure.lang.Keyword.intern(null, "doc"),
			"检查 cards 中是否包含未知牌（用于混合态跳过校验）",
			global::clojure.lang.Keyword.intern(null, "source-span"),
			new global::clojure.lang.PersistentArrayMap(new object[8]
			{
				global::clojure.lang.Keyword.intern(null, "start-line"),
				481,
				global::clojure.lang.Keyword.intern(null, "start-column"),
				2,
				global::clojure.lang.Keyword.intern(null, "end-line"),
				484,
				global::clojure.lang.Keyword.intern(null, "end-column"),
				45
			}),
			global::clojure.lang.Keyword.intern(null, "column"),
			2,
			global::clojure.lang.Keyword.intern(null, "line"),
			481,
			global::clojure.lang.Keyword.intern(null, "file"),
			"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
		}));
	}
}
