/*
 * Defines levels, the vector of thirteen level keywords from :2 to :a. Their positions give the
 * ranking that level->int is built from. eval binds the vector as the var root once, and setMeta
 * attaches its doc text and source position.
 */
using clojure.lang;

namespace nornerio.gd
{
    public static class core_expr_25
    {
        public static void eval()
        {
            Var levelsVar = RT.var("nornerio.gd.core", "levels");
            // Order matters here because level->int maps each keyword to its index, so :2 becomes
            // 0 and :a becomes 12. Inserting or reordering keywords shifts every later value.
            levelsVar.bindRoot( (object) (APersistentVector) (object) RT.vector( new object[] {clojure.lang.Keyword.intern( (string) null, "2"), clojure.lang.Keyword.intern( (string) null, "3"), clojure.lang.Keyword.intern( (string) null, "4"), clojure.lang.Keyword.intern( (string) null, "5"), clojure.lang.Keyword.intern( (string) null, "6"), clojure.lang.Keyword.intern( (string) null, "7"), clojure.lang.Keyword.intern( (string) null, "8"), clojure.lang.Keyword.intern( (string) null, "9"), clojure.lang.Keyword.intern( (string) null, "t"), clojure.lang.Keyword.intern( (string) null, "j"), clojure.lang.Keyword.intern( (string) null, "q"), clojure.lang.Keyword.intern( (string) null, "k"), clojure.lang.Keyword.intern( (string) null, "a")} ));
            levelsVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "doc"), "级牌的:num", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 182, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 184, clojure.lang.Keyword.intern( (string) null, "end-column"), 44} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 182, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
