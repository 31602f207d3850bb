/*
 * Binds the var gd-combination to a new CombinationFromArgsFunction and sets the var's metadata to
 * an arglist, a doc string and position entries.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_4 {
        public static void eval() {
            Var __cr_1 = RT.var("nornerio.gd.combination", "gd-combination");
            // Each eval call installs a fresh instance as the var's root.
            __cr_1.bindRoot(new CombinationFromArgsFunction());
            // The arglist declares a map argument destructured by :keys combi-type, cards,
            // as-cards and replace, followed by level-card-num. It is metadata only and nothing
            // checks it at call time.
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
                    RT.vector(RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), RT.vector(Symbol.intern((string)null, "combi-type"), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "as-cards"), Symbol.intern((string)null, "replace"))), Symbol.intern((string)null, "level-card-num"))
                }), Keyword.intern((string)null, "doc"), "识别出的牌型信息生成牌型对象", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 40, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 48, Keyword.intern((string)null, "end-column"), 73))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 40, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
