/*
 * Installs DeduplicateMatchConds as the root of the deduplicate-match-conds var. It attaches
 * metadata giving the single parameter match-conds-list and a doc string.
 */
using System.Collections;
using clojure.lang;
namespace nornerio . gd . combination
{
    public static class type_expr_53
    {
        public static void eval()
        {
            Var var = RT.var("nornerio.gd.combination.type", "deduplicate-match-conds");
            // Code that calls deduplicate-match-conds through the var needs this eval to have run
            // first. The new instance keeps only static fields, so rebinding carries no
            // per-instance state.
            var.bindRoot(new DeduplicateMatchConds());
            var.setMeta(RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] {RT.vector(new object[] {Symbol.intern((string)null, "match-conds-list")})}), Keyword.intern((string)null, "doc"), "对填充的匹配条件进行除重，如果replace-conds忽略顺序相同，并且filter-conds忽略顺序也相同则视为重复的匹配条件", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "start-line"), (object)534, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)545, Keyword.intern((string)null, "end-column"), (object)22}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)534, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
