/*
 * Binds state-cg to a generator built by binding combis-cg to a new CombisGenerator, which starts
 * the chain that ends in ->BTGameState.
 */
namespace norsavel.big_two.specs {
    public static class generators_expr_9 {
        public static void eval() {
            clojure.lang.Var generatorVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "state-cg");
            // The root of combis-cg is read once here, so it must be bound before this runs, and
            // rebinding it later leaves state-cg unchanged. The step classes, by contrast, look up
            // their Vars on every call.
            generatorVar.bindRoot(((clojure.lang.IFn) clojure.lang.RT.var("clojure.test.check.generators", "bind").getRawRoot()).invoke((object) clojure.lang.RT.var("norsavel.big-two.specs.generators", "combis-cg").getRawRoot(), (object) new CombisGenerator()));
            // Only a doc string and source location are attached, with no arglists, because the
            // root is a generator.
            generatorVar.setMeta((clojure.lang.IPersistentMap) (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "doc"), "Custom generator for a state.", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 86, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 96, clojure.lang.Keyword.intern(null, "end-column"), 88), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 86, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }
}
