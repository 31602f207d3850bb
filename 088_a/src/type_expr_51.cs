using System.Collections;
using clojure.lang;
namespace nornerio . gd . combination
{
    public static class type_expr_51
    {
        /// <summary>
        /// Binds the var nornerio.gd.combination.type/fill-lack to a FillLackFunction instance. The
        /// doc says it fills in wildcard match conditions for each rank num by the number that is
        /// lacking, so that every rank's conditions reach the required count.
        /// </summary>
        public static void eval()
        {
            Var var = RT.var("nornerio.gd.combination.type", "fill-lack");
            var.bindRoot(new FillLackFunction());
            // The arglists match invoke's three parameters: lacks-triple, each-point-cnt and
            // univ-match.
            var.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "lacks-triple"), Symbol.intern((string)null, "each-point-cnt"), Symbol.intern((string)null, "univ-match")})}), Keyword.intern((string)null, "doc"), "根据点数num缺的数量，填充进缺失数量的万能牌匹配条件，使每个点数的匹配条件都能达到指定的数量", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), (object)513, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)523, Keyword.intern((string)null, "end-column"), (object)85}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)513, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
