/*
 * Binds next-pos-cg to a new MaxPosChooser and attaches a doc string, arglists and source
 * location.
 */
namespace norsavel.big_two.specs {
    public static class generators_expr_7 {
        public static void eval() {
            clojure.lang.Var generatorVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "next-pos-cg");
            // NextPosBindGenerator calls this root with the players and passes what it returns to
            // bind as a generator.
            generatorVar.bindRoot(new MaxPosChooser());
            // The arglists hold one form, [players]. setMeta replaces any metadata the Var already
            // had.
            generatorVar.setMeta((clojure.lang.IPersistentMap) (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[] {(clojure.lang.APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "players"))}), clojure.lang.Keyword.intern(null, "doc"), "Generates the next pos to act.\n  Takes the `players` and returns a position.", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 76, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 80, clojure.lang.Keyword.intern(null, "end-column"), 42), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 76, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }
}
