/*
 * Registers next-play-pos in nornerio.eqw.core. Register interns the var, binds a new
 * NextPlayPosFn as its root, and then sets metadata built from PersistentArrayMap literals.
 * Register must run before any caller derefs the var to call it.
 */
namespace nornerio.eqw;

public static class core_expr_37
{
	/// <summary>
	/// Binds next-play-pos, arity 2 (pos, players-num), with its doc and source-span metadata for
	/// tooling.
	/// </summary>
	public static void Register()
	{
		// The namespace and name strings must exactly match the ones callers look up. A different
		// string interns a separate var that has no binding.
		global::clojure.lang.Var nextPlayPosVar = global::clojure.lang.RT.var("nornerio.eqw.core", "next-play-pos");
		// bindRoot sets the root for all threads, not a thread-local binding, so every caller sees
		// this function once Register returns.
		nextPlayPosVar.bindRoot(new NextPlayPosFn());
		// Key/value array of twelve entries; adding a metadata field means growing the array by
		// two.
		nextPlayPosVar.setMeta((global::clojure.lang.IPersistentMap)new global::clojure.lang.PersistentArrayMap(new object[12]
		{
			global::clojure.lang.Keyword.intern(null, "arglists"),
			global::clojure.lang.PersistentList.create(new global::clojure.lang.APersistentVector[1]
			{
				(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "pos"), (object)global::clojure.lang.Symbol.intern(null, "players-num"))
			}),
			global::clojure.lang.Keyword.intern(null, "doc"),
			"回合中下一个出牌位置",
			global::clojure.lang.Keyword.intern(null, "source-span"),
			new global::clojure.lang.PersistentArrayMap(new object[8]
			{
				global::clojure.lang.Keyword.intern(null, "start-line"),
				520,
				global::clojure.lang.Keyword.intern(null, "start-column"),
				2,
				global::clojure.lang.Keyword.intern(null, "end-line"),
				523,
				global::clojure.lang.Keyword.intern(null, "end-column"),
				31
			}),
			global::clojure.lang.Keyword.intern(null, "column"),
			2,
			global::clojure.lang.Keyword.intern(null, "line"),
			520,
			global::clojure.lang.Keyword.intern(null, "file"),
			"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
		}));
	}
}
