/*
 * Binds open-hyperlink-executor in nornerio.hyperlink to a HyperlinkKeywordCache instance and sets
 * its arglists [system hyperlink] and its doc string. Forms that read this var's root get whatever
 * is bound here, so this must run before them.
 */
using clojure.lang;

namespace nornerio
{
    public static class hyperlink_expr_2
    {
        public static void eval()
        {
            Var executor = RT.var("nornerio.hyperlink", "open-hyperlink-executor");
            executor.bindRoot(new HyperlinkKeywordCache());
            executor.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern((string)null, "system"), Symbol.intern((string)null, "hyperlink"))}),
                Keyword.intern((string)null, "doc"), "The :hyperlink effect: dispatches one :event-id/open-hyperlink event per hyperlink (one map or a seq of maps) through the system's [:context :dispatch-event].",
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/hyperlink-master/src/nornerio/hyperlink.clj"}));
        }
    }

}
