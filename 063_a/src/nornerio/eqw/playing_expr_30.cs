/*
 * Creates or looks up the var same-suit-not-priority? in nornerio.eqw.playing and sets its root to
 * a new SameSuitNotPriorityCheck. It then attaches metadata so lookups see a private two-argument
 * function with a doc string and a source position.
 */
using Magic;
using clojure.lang;
namespace nornerio.eqw
{
	/// <summary>
	/// Registers the private rule "same-suit-not-priority?", taking state and a move with :pos and
	/// :cards.
	/// </summary>
	public static class playing_expr_30
	{
		public static void eval(){
			var v = RT.var("nornerio.eqw.playing", "same-suit-not-priority?");
			// The root is bound before the metadata is set, so the check can already be called if
			// building the metadata map fails.
			v.bindRoot(new SameSuitNotPriorityCheck());
			// setMeta replaces the var's whole metadata map rather than merging into it.
			v.setMeta(RT.mapUniqueKeys(
				Keyword.intern(null, "private"), Constants.True,
				Keyword.intern(null, "arglists"), PersistentList.create(new object[]{
					RT.vector(
						RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "current-round"), Symbol.intern(null, "players-num")), Keyword.intern(null, "as"), Symbol.intern(null, "state")),
						RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "pos"), Symbol.intern(null, "cards"))))}),
				Keyword.intern(null, "doc"), "检查是否没有优先出首家出的花色",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 344, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 355, Keyword.intern(null, "end-column"), 33),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 344,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
		}
	}
}
