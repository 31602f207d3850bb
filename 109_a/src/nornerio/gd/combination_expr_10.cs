/*
 * Registers the maybe-types var in the nornerio.gd.combination namespace when eval runs, binding
 * its root to a new MaybeTypesFunction and attaching metadata that documents a single cards
 * argument.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_10 {
        public static void eval() {
            // Exposes the count-to-types lookup. It always returns a vector, even for a single
            // candidate type.
            Var __cr_1 = RT.var("nornerio.gd.combination", "maybe-types");
            // Each run of eval installs a fresh instance, and callers that already took the old
            // function object keep using it.
            __cr_1.bindRoot(new MaybeTypesFunction());
            // The var only gets its arglists and doc once this runs, after the root is bound.
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
                    RT.vector(Symbol.intern((string)null, "cards"))
                }), Keyword.intern((string)null, "doc"), "从牌组的张数判断可能符合的牌型", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 74, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 86, Keyword.intern((string)null, "end-column"), 20))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 74, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
