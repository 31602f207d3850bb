/*
 * Binds move-cg to a new MoveGenerator and records its metadata.
 */
namespace norsavel.big_two.specs {
    public static class generators_expr_11 {
        public static void eval() {
            // RT.var finds or interns the Var, so the binding works whether or not the Var was
            // declared earlier.
            clojure.lang.Var generatorVar = clojure.lang.RT.var("norsavel.big-two.specs.generators", "move-cg");
            // The root is a function rather than a generator. Callers invoke it with no argument
            // or with a state to get a generator of move maps.
            generatorVar.bindRoot(new MoveGenerator());
            // The arglists record two forms, [] and [state], matching MoveGenerator's two invoke
            // overloads and its HasArity check. setMeta replaces any earlier metadata.
            generatorVar.setMeta((clojure.lang.IPersistentMap) (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[] {(clojure.lang.APersistentVector) clojure.lang.RT.vector(), (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern(null, "state")})}), clojure.lang.Keyword.intern(null, "doc"), "Custom generator for a move given an optional `state`.", clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 110, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 117, clojure.lang.Keyword.intern(null, "end-column"), 45), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 110, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two/specs/generators.clj"));
        }
    }
}
