/*
 * Binds the fill-match-conds var in nornerio.gd.combination.type to a new FillMatchConds and
 * attaches its metadata. The :arglists entry describes a map destructured by lacks-triple,
 * each-point-cnt and total-lack (kept whole as _connect-lacks), followed by
 * hands-of-universal-cards. The :doc says the lack results are filled with the universal cards in
 * hand to produce every match condition that reaches the required card count.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_54
    {
        public static void eval()
        {
            var __var = RT.var("nornerio.gd.combination.type", "fill-match-conds");
            // FillConnectedMatches calls this function through the var, so this eval has to run
            // before that call.
            __var.bindRoot(new FillMatchConds());
            // setMeta replaces the var's metadata map; Var adds :name and :ns back itself.
            __var.setMeta(
                (IPersistentMap)RT.mapUniqueKeys(
                    Keyword.intern(null, "arglists"), PersistentList.create(new object[]
                    {
                        RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"),
                            RT.vector(Symbol.intern(null, "lacks-triple"), Symbol.intern(null, "each-point-cnt"),
                Symbol.intern(null, "total-lack")), Keyword.intern(null, "as"),
                Symbol.intern(null,
                    "_connect-lacks")),
                            Symbol.intern(null, "hands-of-universal-cards"))
                    }),
                    Keyword.intern(null, "doc"),
                    "对缺牌计算的结果，结合手上的万能牌，使用万能牌填充出所有能凑够指定牌数的匹配条件",
                    Keyword.intern(null, "source-span"),
                    RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 547, Keyword.intern(null, "start-column"), 2,
                Keyword.intern(null, "end-line"), 573, Keyword.intern(null, "end-column"),
                        106),
                    Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 547, Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
        }
    }
}
