/*
 * Binds the var ->remove-str-cards in nornerio.eqw.rules to a CardStringProvider, with a
 * one-parameter arglist [remove-6?], a doc string and source position metadata.
 */
namespace nornerio.eqw
{
    public static class rules_expr_11
    {
        public static void eval()
        {
            global::clojure.lang.Var V = global::clojure.lang.RT.var("nornerio.eqw.rules", "->remove-str-cards");
            // CardStringProvider has no instance fields, so one shared root serves every caller.
            // The truthiness of its argument alone picks the 16-token or the 24-token string.
            V.bindRoot(new global::CardStringProvider());
            // The arglists and doc entries are descriptive metadata only; calls with any other
            // number of arguments are rejected because CardStringProvider overrides only the
            // one-argument invoke.
            V.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)((object)(new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "remove-6?"))}))), global::clojure.lang.Keyword.intern(null, "doc"), "构造删除 3、4 牌字符串。", global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, "start-line"), 86, global::clojure.lang.Keyword.intern(null, "start-column"), 2, global::clojure.lang.Keyword.intern(null, "end-line"), 91, global::clojure.lang.Keyword.intern(null, "end-column"), 104), global::clojure.lang.Keyword.intern(null, "column"), 2, global::clojure.lang.Keyword.intern(null, "line"), 86, global::clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/rules.cljc"));
        }
    }
}
