/*
 * Binds move-cnt-cg directly to a generator value rather than to a function.
 */
namespace norsavel.big_two.specs {
    public static class generators_expr_8 {
        public static void eval() {
            clojure.lang.Var generatorVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "move-cnt-cg");
            // gen/choose 1 50 draws integers from 1 to 50 inclusive, such as 1, 37 or 50. The
            // generator is built once when this runs, and MoveCountGenerator binds on it as it is.
            generatorVar.bindRoot(((clojure.lang.IFn) clojure.lang.RT.var("clojure.spec.gen.alpha", "choose").getRawRoot()).invoke((object) 1L, (object) 50L));
            // No arglists are recorded, since the root is a generator value and not something to
            // call.
            generatorVar.setMeta((clojure.lang.IPersistentMap) (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "doc"), "Generates a move count. ", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 82, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 84, clojure.lang.Keyword.intern(null, "end-column"), 21), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 82, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }
}
