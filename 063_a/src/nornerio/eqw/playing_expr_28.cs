/*
 * Running eval replaces the var's root with a fresh FirstCardsTypeInvalidCheck and overwrites its
 * whole metadata map, so repeated calls leave the same result. The arglists metadata records the
 * destructuring the check performs: a state map with :current-round and :players-num, and a move
 * map with :cards.
 */
using Magic;
using clojure.lang;
namespace nornerio.eqw
{
	/// <summary>
	/// Registers the private rule "first-cards-type-invalid?" in nornerio.eqw.playing, binding its
	/// root to FirstCardsTypeInvalidCheck and attaching arglists, doc and source position metadata.
	/// </summary>
	public static class playing_expr_28
	{
		public static void eval(){
			// RT.var interns the var in the namespace if it is absent, so eval needs no earlier
			// definition.
			var v = RT.var("nornerio.eqw.playing", "first-cards-type-invalid?");
			v.bindRoot(new FirstCardsTypeInvalidCheck());
			v.setMeta(RT.mapUniqueKeys(
				Keyword.intern(null, "private"), Constants.True,
				Keyword.intern(null, "arglists"), PersistentList.create(new object[]{
					RT.vector(
						RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "current-round"), Symbol.intern(null, "players-num")), Keyword.intern(null, "as"), Symbol.intern(null, "state")),
						RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "cards"))))}),
				Keyword.intern(null, "doc"), "检查首家出的牌型是否不合法",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 319, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 324, Keyword.intern(null, "end-column"), 32),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 319,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
		}
	}
}
