/*
 * Installs CardsToCombisFunction as the root of the cards->combis Var and records its three
 * argument lists, doc string and source location as metadata. eval must run before any caller
 * resolves the function through that Var.
 */
namespace nornerio.gd {
    using System.Collections;
    using clojure.lang;

    public static class combination_expr_15 {

        public static void eval() {
            Var v;
            v = RT.var("nornerio.gd.combination", "cards->combis");
            // The instance accepts two, three or four arguments. The shorter forms fill in
            // candidate types from maybe-types and pass a nil replacement.
            v.bindRoot((object)new CardsToCombisFunction());
            // The metadata lists the two-, three- and four-argument forms, matching the arities
            // the function reports. The four-argument entry shows context destructured into
            // legal-combi-types and level-card-num and also kept whole as rules.
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "arglists"), PersistentList.create((IList)(new object[] {
                    RT.vector(new object[] { Symbol.intern((string)null, "context"), Symbol.intern((string)null, "cards") }),
                    RT.vector(new object[] { Symbol.intern((string)null, "context"), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "combi-types") }),
                    RT.vector(new object[] {
                        RT.mapUniqueKeys(new object[] {
                            Keyword.intern((string)null, "keys"), RT.vector(new object[] { Symbol.intern((string)null, "legal-combi-types"), Symbol.intern((string)null, "level-card-num") }),
                            Keyword.intern((string)null, "as"), Symbol.intern((string)null, "rules") }),
                        Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "combi-types"), Symbol.intern((string)null, "replace") }) })),
                Keyword.intern((string)null, "doc"), "一组牌转换成牌组combi对象，一组牌可能同时符合多种牌型组合，因此返回的是牌型组合对象列表\n  第一个参数是上下文参数，其中包括了合法牌型集合、级牌牌点和全局的万能牌集合，\n  可以选择指定牌组类型和万能牌的替换映射",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 132, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 154, Keyword.intern((string)null, "end-column"), 64 }),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 132,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc" }));
        }

    }
}
