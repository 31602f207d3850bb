/*
 * Adds a new SetupNextDefault as the :default method of the mk-setup-next multimethod, used when
 * no other dispatch value matches.
 */
namespace norsavel.meta_game {
	public static class core_expr_17 {

		public static void eval() {
			((clojure.lang.MultiFn)(object)clojure.lang.RT.var("norsavel.meta-game.core", "mk-setup-next").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern(null, "default"), (clojure.lang.IFn)new global::SetupNextDefault());
		}
	}
}
