/*
 * Binds the Vars of the nornerio.integrated-client.design.sync-context namespace, one per static
 * class, and then replaces each Var's metadata. The first two evals bind an ErrorTipFormatter and
 * a NetworkErrorClassifier instance directly as the function values. The third binds system-map,
 * whose two :design keys hold wrapped function objects built from binder and extractor instances.
 * No eval reads a Var that another one writes, so they can run in any order.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    public static class sync_context_expr_0
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.sync-context", "sync-event->error-tip");
            v.bindRoot(new ErrorTipFormatter());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { RT.vector(new object[] { Symbol.intern((string)null, "f-exception->user-msg"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), RT.vector(new object[] { Symbol.intern((string)null, "sync-data"), Symbol.intern((string)null, "http-response") }) }) }) }), Keyword.intern((string)null, "doc"), "The tip shown to the user for a failed sync event: the server's own tip or message first, else the http status and reason." }));
        }
    }

    public static class sync_context_expr_1
    {
        public static void eval()
        {
            // The arglists record one arity: the function f-network-exception? followed by a map
            // destructured for :sync-result and :http-response.
            Var v = RT.var("nornerio.integrated-client.design.sync-context", "sync-event->network-error");
            v.bindRoot(new NetworkErrorClassifier());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { RT.vector(new object[] { Symbol.intern((string)null, "f-network-exception?"), RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "keys"), RT.vector(new object[] { Symbol.intern((string)null, "sync-result"), Symbol.intern((string)null, "http-response") }) }) }) }), Keyword.intern((string)null, "doc"), "The network failure of a failed sync event (:aborted, :request-timeout, :connection-timeout or :network-exception), or nil when it failed for another reason." }));
        }
    }

    public static class sync_context_expr_2
    {
        public static void eval()
        {
            // Each value nests three wrappers: fun-wrapper gets the binder, trace-wrapper gets
            // that result with nil, and cache-wrapper gets that with the extractor. The wrapper
            // Vars are read with getRawRoot during this eval, so they must already be bound, and
            // rebinding them later leaves this map unchanged.
            Var v = RT.var("nornerio.integrated-client.design.sync-context", "system-map");
            // Each key is computed from the C# context's function and cached on it, as the other
            // system maps do.
            v.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[] {
                Keyword.intern("design", "f-sync-event->user-msg"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new ErrorTipBinder()), null), new ExceptionMsgExtractor()),
                Keyword.intern("design", "f-sync-event->network-error"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new NetworkErrorBinder()), null), new NetworkExceptionExtractor()) }));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "The sync-event functions over the C# context: :design/f-sync-event->user-msg and :design/f-sync-event->network-error." }));
        }
    }
}
