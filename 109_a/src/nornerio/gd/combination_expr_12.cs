/*
 * Binds the var suit->int to a map from suit keywords to numbers (:c 1, :d 2, :h 3, :s 4, :j 5, :x
 * -1), then sets its metadata to a doc string and position entries.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_12 {
        public static void eval() {
            Var __cr_1 = RT.var("nornerio.gd.combination", "suit->int");
            // A map can be called as a function, so (suit->int :s) returns 4, which
            // CardStrengthFunction adds to point times 10. Any other suit returns nil.
            __cr_1.bindRoot(((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "c"), (long)1, Keyword.intern((string)null, "d"), (long)2, Keyword.intern((string)null, "h"), (long)3, Keyword.intern((string)null, "s"), (long)4, Keyword.intern((string)null, "j"), (long)5, Keyword.intern((string)null, "x"), (long)-1))));
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "花色转换成一个容易比较大小的数值", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 98, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 100, Keyword.intern((string)null, "end-column"), 36))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 98, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
