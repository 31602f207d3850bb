/*
 * Makes card-point in nornerio.gd.combination an alias of the var of the same name in
 * nornerio.gd.combination.strength by copying that var's current root value. It then sets a doc
 * string and position metadata.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_5 {
        public static void eval() {
            Var __cr_1 = RT.var("nornerio.gd.combination", "card-point");
            // The root is read once here, so the strength var must already hold its function. A
            // later rebinding of it is not seen through this alias.
            __cr_1.bindRoot(RT.var("nornerio.gd.combination.strength", "card-point").getRawRoot());
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "透传计算牌的强度点数", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 50, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 52, Keyword.intern((string)null, "end-column"), 17))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 50, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
