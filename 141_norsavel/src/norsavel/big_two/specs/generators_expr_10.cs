/*
 * Binds the cards-played-cg Var to a new CardsPlayedGenerator and then attaches its metadata.
 */
namespace norsavel.big_two.specs {
    public static class generators_expr_10 {
        public static void eval() {
            // RT.var interns the Var in that namespace if it does not exist yet, so this can run
            // before any code reads it.
            clojure.lang.Var generatorVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "cards-played-cg");
            // The root is a function of state and pos. CardsPlayedBindGenerator reads it through
            // getRawRoot and calls it for each drawn position.
            generatorVar.bindRoot(new CardsPlayedGenerator());
            // setMeta replaces the Var's metadata with this map of arglists, doc string and source
            // location. The arglists hold one form, [state pos].
            generatorVar.setMeta((clojure.lang.IPersistentMap) (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[] {(clojure.lang.APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "state"), clojure.lang.Symbol.intern(null, "pos"))}), clojure.lang.Keyword.intern(null, "doc"), "Generates cards to be played by the player at `pos` given a `state`.", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 100, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 108, clojure.lang.Keyword.intern(null, "end-column"), 25), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 100, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }
}
