/*
 * Installs the remove-cards-from-hand function as the root of a var in the nornerio.eqw.core
 * namespace and attaches its documentation metadata. Callers that resolve that var see the new
 * function only after Register has run.
 */
namespace nornerio.eqw;

public static class core_expr_35
{
	public static void Register()
	{
		// RT.var finds or creates the namespace and the var, so repeated Register calls reuse the
		// same var object.
		global::clojure.lang.Var removeCardsVar = global::clojure.lang.RT.var("nornerio.eqw.core", "remove-cards-from-hand");
		// Rebinding the root replaces any earlier function for every caller that looks the var up
		// afterwards.
		removeCardsVar.bindRoot(new RemoveCardsFromHandFn());
		// PersistentArrayMap takes the array as alternating keys and values without checking for
		// duplicates, so the 12 slots must hold six distinct keys.
		removeCardsVar.setMeta((global::clojure.lang.IPersistentMap)new global::clojure.lang.PersistentArrayMap(new object[12]
		{
			global::clojure.lang.Keyword.intern(null, "arglists"),
			global::clojure.lang.PersistentList.create(new global::clojure.lang.APersistentVector[1]
			{
				(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "hand"), (object)global::clojure.lang.Symbol.intern(null, "cards"))
			}),
			global::clojure.lang.Keyword.intern(null, "doc"),
			"从手牌中移除指定的牌。当手牌包含 unknown-card 时按 :id 匹配移除，否则使用 set/difference",
			global::clojure.lang.Keyword.intern(null, "source-span"),
			new global::clojure.lang.PersistentArrayMap(new object[8]
			{
				global::clojure.lang.Keyword.intern(null, "start-line"),
				494,
				global::clojure.lang.Keyword.intern(null, "start-column"),
				2,
				global::clojure.lang.Keyword.intern(null, "end-line"),
				500,
				global::clojure.lang.Keyword.intern(null, "end-column"),
				34
			}),
			global::clojure.lang.Keyword.intern(null, "column"),
			2,
			global::clojure.lang.Keyword.intern(null, "line"),
			494,
			global::clojure.lang.Keyword.intern(null, "file"),
			"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
		}));
	}
}
