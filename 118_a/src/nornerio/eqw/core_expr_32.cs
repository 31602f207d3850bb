/*
 * Binds the var ->unknown-cards in nornerio.eqw.core to an UnknownCardsMapper instance and sets
 * its metadata, whose doc string describes converting every card in a collection into an unknown
 * card.
 */
namespace nornerio.eqw;

public static class core_expr_32
{
	public static void Register()
	{
		// RT.var creates the var when it is missing, so registration does not depend on earlier
		// definitions.
		global::clojure.lang.Var unknownCardsVar = global::clojure.lang.RT.var("nornerio.eqw.core", "->unknown-cards");
		unknownCardsVar.bindRoot(new UnknownCardsMapper());
		// Six alternating key/value pairs; the argument list records a single parameter, cards,
		// and the source position map holds four entries.
		unknownCardsVar.setMeta((global::clojure.lang.IPersistentMap)new global::clojure.lang.PersistentArrayMap(new object[12]
		{
			global::clojure.lang.Keyword.intern(null, "arglists"),
			global::clojure.lang.PersistentList.create(new global::clojure.lang.APersistentVector[1]
			{
				(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector((object)global::clojure.lang.Symbol.intern(null, "cards"))
			}),
			global::clojure.lang.Keyword.intern(null, "doc"),
			"将传入的一组牌全部转换成未知牌",
			global::clojure.lang.Keyword.intern(null, "source-span"),
			new global::clojure.lang.PersistentArrayMap(new object[8]
			{
				global::clojure.lang.Keyword.intern(null, "start-line"),
				476,
				global::clojure.lang.Keyword.intern(null, "start-column"),
				2,
				global::clojure.lang.Keyword.intern(null, "end-line"),
				479,
				global::clojure.lang.Keyword.intern(null, "end-column"),
				33
			}),
			global::clojure.lang.Keyword.intern(null, "column"),
			2,
			global::clojure.lang.Keyword.intern(null, "line"),
			476,
			global::clojure.lang.Keyword.intern(null, "file"),
			"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
		}));
	}
}
