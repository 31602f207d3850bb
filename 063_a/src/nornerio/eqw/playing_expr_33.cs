/*
 * Creates or looks up the var same-type-not-priority? in nornerio.eqw.playing and binds its root
 * to a new SameTypeNotPriorityCheck. It then replaces the var's metadata with a private flag,
 * arglists, a doc string and a source position.
 */
using Magic;
using clojure.lang;
namespace nornerio.eqw
{
	/// <summary>
	/// Registers the private rule "same-type-not-priority?", taking state and a move with :pos and
	/// :cards.
	/// </summary>
	public static class playing_expr_33
	{
		public static void eval(){
			// Calling eval again returns the same interned var, so the root and metadata are
			// overwritten rather than duplicated.
			var v = RT.var("nornerio.eqw.playing", "same-type-not-priority?");
			v.bindRoot(new SameTypeNotPriorityCheck());
			// The doc string says pairs must be preferred when no tractor is available. It also
			// says a thrown lead is covered only by the trump-count check in
			// same-suit-not-priority?.
			v.setMeta(RT.mapUniqueKeys(
				Keyword.intern(null, "private"), Constants.True,
				Keyword.intern(null, "arglists"), PersistentList.create(new object[]{
					RT.vector(
						RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "current-round"), Symbol.intern(null, "players-num")), Keyword.intern(null, "as"), Symbol.intern(null, "state")),
						RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "pos"), Symbol.intern(null, "cards"))))}),
				Keyword.intern(null, "doc"), "检查是否没有优先出首家出的同花色牌型;\n   * 当没有拖拉机时, 是否没有优先出对子\n   * 当首家甩牌时只用在 `same-suit-not-priority?` 中检查主牌数量即可，这里不需要检查",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 381, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 407, Keyword.intern(null, "end-column"), 19),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 381,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
		}
	}
}
