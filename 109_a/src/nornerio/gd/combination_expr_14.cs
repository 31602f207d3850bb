/*
 * Installs SortCardsWithTypeFunction as the root value of the sort-cards-with-type Var and
 * attaches its argument list, doc string and source location as metadata. eval must run before any
 * caller invokes the function through that Var.
 */
namespace nornerio.gd {
    using System.Collections;
    using clojure.lang;

    public static class combination_expr_14 {

        public static void eval() {
            Var v;
            v = RT.var("nornerio.gd.combination", "sort-cards-with-type");
            // One instance serves every call. It holds no per-call fields, because all of its
            // input arrives as the single argument.
            v.bindRoot((object)new SortCardsWithTypeFunction());
            // The arglists entry shows the one argument destructured by :keys into combi-type,
            // cards, as-cards and replace, and also kept whole as type-cards. It only describes
            // the call and does not change how the function is invoked.
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "arglists"), PersistentList.create((IList)(new object[] {
                    RT.vector(new object[] {
                        RT.mapUniqueKeys(new object[] {
                            Keyword.intern((string)null, "keys"), RT.vector(new object[] { Symbol.intern((string)null, "combi-type"), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "as-cards"), Symbol.intern((string)null, "replace") }),
                            Keyword.intern((string)null, "as"), Symbol.intern((string)null, "type-cards") }) }) })),
                Keyword.intern((string)null, "doc"), "对识别出的牌型进行牌的排序，根据 as-cards 按牌点、花色对cards进行升序排序，特别的，三带对牌型三张在前",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 114, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 130, Keyword.intern((string)null, "end-column"), 42 }),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 114,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc" }));
        }

    }
}
