/*
 * Installs ExtendReplaceOne as the root of the extend-replace-one var. It attaches metadata naming
 * the three parameters filter-conds, replace-conds and univ-match, together with a doc string.
 */
using System.Collections;
using clojure.lang;
namespace nornerio . gd . combination
{
    public static class type_expr_52
    {
        public static void eval()
        {
            Var var = RT.var("nornerio.gd.combination.type", "extend-replace-one");
            // ExtendReplaceOneFromPair resolves this var at call time, so eval has to run before
            // that function is used. Binding a fresh instance replaces any earlier root.
            var.bindRoot(new ExtendReplaceOne());
            var.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "filter-conds"), Symbol.intern((string)null, "replace-conds"), Symbol.intern((string)null, "univ-match")})}), Keyword.intern((string)null, "doc"), "对已有的一组匹配条件，分别替换其中的一个常规点数匹配条件为万能牌匹配条件，生成n组被替换了一个条件的匹配条件组", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), (object)525, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)532, Keyword.intern((string)null, "end-column"), (object)90}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)525, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
