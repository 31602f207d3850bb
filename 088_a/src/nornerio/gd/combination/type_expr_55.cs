/*
 * Makes gen-match callable by binding its var to a GenMatch instance, then attaches metadata that
 * lists both call shapes and documents the arguments: filter-conds is a list of condition maps
 * such as {:num :a}, and replace-conds is a list of pairs, each giving a wild card's conditions
 * and those of the card it becomes.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    /// <summary>
    /// Registers gen-match with two arities; with two arguments it behaves as if replace-conds were
    /// nil.
    /// </summary>
    public static class type_expr_55
    {
        public static void eval()
        {
            // RT.var interns the var if the namespace lacks it, so this works on first load.
            var __var = RT.var("nornerio.gd.combination.type", "gen-match");
            // Binding the root replaces any earlier gen-match, so re-running this init swaps in a
            // fresh GenMatch instance.
            __var.bindRoot(new GenMatch());
            // setMeta replaces the var's whole metadata map; :arglists only documents call shapes,
            // while GenMatch's own code decides which arities work.
            __var.setMeta(
                (IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"),
                    PersistentList.create(new object[]
                    {
                        RT.vector(Symbol.intern(null, "combi-type"), Symbol.intern(null, "filter-conds")),
                        RT.vector(Symbol.intern(null, "combi-type"), Symbol.intern(null, "filter-conds"),
            Symbol.intern(null, "replace-conds"))
                    }), Keyword.intern(null, "doc"),
                    "构造牌型匹配的数据结构，其中参数：\n     filter-conds 是对牌的花色、点数等过滤条件map的列表，如：\n       [{:num :a} {:num :2 :suit :h}]\n     replace-conds 是万能牌与替换成的牌的花色、点数等过滤条件map的二元组的列表，如：\n       [[{:num :2 :suit :h} {:num :a :deck-id 3}]\n        [{:num :2 :suit :h} {:num :a :deck-id 4}]]",
                    Keyword.intern(null, "source-span"),
                    RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 575, Keyword.intern(null, "start-column"), 2,
                Keyword.intern(null, "end-line"), 588, Keyword.intern(null, "end-column"),
                        79),
                    Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 575, Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
        }
    }
}
