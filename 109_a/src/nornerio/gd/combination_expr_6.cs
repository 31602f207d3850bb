/*
 * Points cards-avg-point in nornerio.gd.combination at the value currently held by the var of the
 * same name in nornerio.gd.combination.strength. It then attaches a doc string and position
 * metadata.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_6 {
        public static void eval() {
            Var __cr_1 = RT.var("nornerio.gd.combination", "cards-avg-point");
            // The copy is taken only when eval runs, so the strength namespace must be loaded
            // first. Rebinding its var afterwards leaves this one unchanged.
            __cr_1.bindRoot(RT.var("nornerio.gd.combination.strength", "cards-avg-point").getRawRoot());
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "透传计算一组牌的平均强度点数", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 54, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 56, Keyword.intern((string)null, "end-column"), 22))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 54, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
