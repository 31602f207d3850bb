/*
 * Binds the var declare-score-possible-moves in nornerio.eqw.core to a ScoreFunction instance and
 * attaches its metadata. That metadata records one argument list, which destructures cards-score,
 * challenger-scorecards, round-score-cards, dig-multiplier and round-winner-pos from a state map
 * and takes a second position argument. It also holds a doc string and source position entries.
 */
namespace nornerio.eqw;

public static class core_expr_30
{
	public static void Register()
	{
		// RT.var interns the var if it is absent, so this does not depend on an earlier
		// definition.
		global::clojure.lang.Var scoreVar = global::clojure.lang.RT.var("nornerio.eqw.core", "declare-score-possible-moves");
		scoreVar.bindRoot(new ScoreFunction());
		// The array holds six key/value pairs in alternating order, so its length must stay even.
		// The arglists entry is a list holding one vector, meaning one two-argument form.
		scoreVar.setMeta((global::clojure.lang.IPersistentMap)new global::clojure.lang.PersistentArrayMap(new object[12]
		{
			global::clojure.lang.Keyword.intern(null, "arglists"),
			global::clojure.lang.PersistentList.create(new global::clojure.lang.APersistentVector[1] {
				(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector((object)new global::clojure.lang.PersistentArrayMap(new object[4]
				{
					global::clojure.lang.Keyword.intern(null, "keys"),
					global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "cards-score"), (object)global::clojure.lang.Symbol.intern(null, "challenger-scorecards"), (object)global::clojure.lang.Symbol.intern(null, "round-score-cards"), (object)global::clojure.lang.Symbol.intern(null, "dig-multiplier"), (object)global::clojure.lang.Symbol.intern(null, "round-winner-pos")),
					global::clojure.lang.Keyword.intern(null, "as"),
					global::clojure.lang.Symbol.intern(null, "state")
				}), (object)global::clojure.lang.Symbol.intern(null, "_pos"))
			}),
			global::clojure.lang.Keyword.intern(null, "doc"),
			"declare-score 行内行动的 possible-moves 逻辑。\n   :challenger-score 为闲家累计总分（含本轮新增，挖底成功时包含翻倍底分）；\n   :round-score 为本轮新增得分（挖底成功时按 :dig-multiplier 翻倍）。\n   play 阶段额外返回 :turn-winner（当轮赢家座位号）。",
			global::clojure.lang.Keyword.intern(null, "source-span"),
			new global::clojure.lang.PersistentArrayMap(new object[8]
			{
				global::clojure.lang.Keyword.intern(null, "start-line"),
				410,
				global::clojure.lang.Keyword.intern(null, "start-column"),
				2,
				global::clojure.lang.Keyword.intern(null, "end-line"),
				425,
				global::clojure.lang.Keyword.intern(null, "end-column"),
				66
			}),
			global::clojure.lang.Keyword.intern(null, "column"),
			2,
			global::clojure.lang.Keyword.intern(null, "line"),
			410,
			global::clojure.lang.Keyword.intern(null, "file"),
			"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
		}));
	}
}
