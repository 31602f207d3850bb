/*
 * Registers two vars of the pull-response namespace when evaluated. Each var's root is bound to a
 * function object, and then :arglists and :doc metadata are attached. filter-succ-subs is rebound
 * every time its eval runs. handle-pull-response becomes a multimethod that dispatches on the
 * value KeySelector returns and falls back to the :default method.
 */
using clojure.lang;

namespace nornerio.data_sync.sync_source.basic_ws
{
    public static class pull_response_expr_1
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "filter-succ-subs");
            v.bindRoot(new ResultSubIdFilter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "resp")})}), Keyword.intern(null, "doc"), "The sub-ids of the subscriptions the server took (those whose :result is true)"}));
        }
    }

    public static class pull_response_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "handle-pull-response");
            // A new multimethod is made only when the root is missing or is not a MultiFn. An
            // existing one is kept, because binding a fresh MultiFn would drop every method
            // already added to it.
            bool hasMulti = v.hasRoot() && v.deref() is MultiFn;
            if (!hasMulti)
            {
                v.bindRoot(new MultiFn("handle-pull-response", new KeySelector(), Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "ctx"), Symbol.intern(null, "pull-key"), Symbol.intern(null, "resp")})}), Keyword.intern(null, "doc"), "The effects of one entry of a :pull answer, by its pull key (:subscribe, :unsubscribe)"}));
            }
        }
    }
}
