/*
 * Builds level->int, a lookup map from each level keyword to its index in levels, so levels can be
 * compared as numbers.
 */
using clojure.lang;

namespace nornerio.gd
{
    public static class core_expr_26
    {
        public static void eval()
        {
            Var levelToIntVar = RT.var("nornerio.gd.core", "level->int");
            // The map is computed once from the current root of levels, so core_expr_25.eval must
            // run first, and a later rebinding of levels does not update it. For example, :2 maps
            // to 0, :5 to 3 and :a to 12.
            levelToIntVar.bindRoot( ((IFn ) (RT.var("clojure.core", "zipmap").getRawRoot())).invoke( RT.var("nornerio.gd.core", "levels").getRawRoot(), ((IFn ) (RT.var("clojure.core", "range").getRawRoot())).invoke( RT.count( RT.var("nornerio.gd.core", "levels").getRawRoot() ) ) ) );
            levelToIntVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "doc"), "等级转换成可计算的数值", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 186, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 188, clojure.lang.Keyword.intern( (string) null, "end-column"), 42} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 186, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
