/*
 * Copies the current root of nornerio.gd.combination.strength/cards-strength into the var
 * cards-strength of nornerio.gd.combination, then gives the var a doc string and position
 * metadata.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_7 {
        public static void eval() {
            Var __cr_1 = RT.var("nornerio.gd.combination", "cards-strength");
            // getRawRoot is called once, so this var keeps whatever the strength var held at that
            // moment, even if the strength var is rebound later.
            __cr_1.bindRoot(RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot());
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "透传计算给定牌组的强度", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 58, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 60, Keyword.intern((string)null, "end-column"), 21))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 58, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
