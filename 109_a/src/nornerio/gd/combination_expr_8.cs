/*
 * Exposes num->point under nornerio.gd.combination by binding it to the current root of the same
 * var in nornerio.gd.combination.strength, followed by a doc string and position metadata.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_8 {
        public static void eval() {
            Var __cr_1 = RT.var("nornerio.gd.combination", "num->point");
            // The value is taken at eval time, so the strength var must be bound before this runs.
            // Later changes to it do not carry over.
            __cr_1.bindRoot(RT.var("nornerio.gd.combination.strength", "num->point").getRawRoot());
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "透传牌点对应的强度点数", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 62, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 64, Keyword.intern((string)null, "end-column"), 17))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 62, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
