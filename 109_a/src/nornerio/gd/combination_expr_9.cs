/*
 * Binds find-universal-cards to a new FindUniversalCardsFunction and attaches an arglist, a doc
 * string and position metadata.
 */
namespace nornerio.gd {
    using clojure.lang;

    public static class combination_expr_9 {
        public static void eval() {
            Var __cr_1 = RT.var("nornerio.gd.combination", "find-universal-cards");
            // The instance accepts exactly two arguments, rules and cards, as its HasArity allows.
            __cr_1.bindRoot(new FindUniversalCardsFunction());
            // The arglist shows the rules destructured for :level-card-num and kept whole as
            // _rules, followed by cards. FindUniversalCardsFunction reads that same key from rules
            // given as a map or as a seq.
            __cr_1.setMeta(
                ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]{
                    RT.vector(RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), RT.vector(Symbol.intern((string)null, "level-card-num")), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "_rules")), Symbol.intern((string)null, "cards"))
                }), Keyword.intern((string)null, "doc"), "从指定一组牌中找出万能牌", Keyword.intern((string)null, "source-span"), ((APersistentMap)(object)(RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 66, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 72, Keyword.intern((string)null, "end-column"), 15))), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 66, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"))));
        }
    }
}
