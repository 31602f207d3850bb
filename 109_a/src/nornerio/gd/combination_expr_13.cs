/*
 * Registers sort-cards in nornerio.gd.combination when eval runs. RT.var finds or creates the var,
 * its root is set to a new SortCardsFunction, and metadata records two arities plus a doc string
 * and source position. Code that calls sort-cards through the var needs this eval to have run
 * first.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_13 {
        public static void eval() {
            // The two-argument form passes a nil level-card-num, so no num is mapped to :l.
            Var __cr_1 = RT.var("nornerio.gd.combination", "sort-cards");
            // A new function object is created on every eval, so rerunning replaces the root while
            // references already taken keep the earlier instance.
            __cr_1.bindRoot(new SortCardsFunction());
            // Both arglists list can-a-as-1?. The three-argument form adds level-card-num.
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
                    RT.vector(Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "can-a-as-1?"))
                    ,
                    RT.vector(Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "can-a-as-1?"), Symbol.intern((string)null, "level-card-num"))
                }), Keyword.intern((string)null, "doc"), "对一组牌按牌的点数和花色以升序进行排序（考虑级牌，但不考虑万能牌变成其他的牌）", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 102, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 112, Keyword.intern((string)null, "end-column"), 27))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 102, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
