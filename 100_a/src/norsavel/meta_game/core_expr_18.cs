/*
 * Sets the metadata of the normal-advance var to a map with :declared true and a source :file
 * path; setMeta replaces any existing metadata instead of merging with it.
 */
namespace norsavel.meta_game {
	public static class core_expr_18 {

		public static void eval() {
			clojure.lang.RT.var("norsavel.meta-game.core", "normal-advance").setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "declared"), Magic.Constants.True, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"}));
		}
	}
}
