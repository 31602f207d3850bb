/*
 * Defines the fns of nornerio.integrated-client.design.sync-event-after-auth and then its
 * system-map, whose :event-fns map ties event and op ids to handlers. Def writes one arglist
 * vector from its arguments. Keys builds the {:keys [...]} destructuring maps those vectors
 * contain. The system-map step copies the roots of stop-server-events and register-server-events,
 * so the steps that bind them must run first.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
    static class SyncEventAfterAuthDefs
    {
        internal const string Ns = "nornerio.integrated-client.design.sync-event-after-auth";

        internal static void Def(string name, object root, string doc, params object[] arglist)
        {
            Var v = RT.var(Ns, name);
            v.bindRoot(root);
            // Only one arity is written: the arglist arguments become a single vector, so a symbol
            // and a Keys map give ([_ {:keys [old-username username]}]).
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(arglist) }), Keyword.intern(null, "doc"), doc }));
        }

        internal static object Keys(params string[] names)
        {
            object[] syms = new object[names.Length];
            for (int i = 0; i < names.Length; i++) syms[i] = Symbol.intern(null, names[i]);
            // Keys("ws-config") gives {:keys [ws-config]}, which prints as destructuring in the
            // arglist.
            return RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(syms) });
        }
    }

    public static class sync_event_after_auth_expr_1
    {
        public static void eval()
        {
            SyncEventAfterAuthDefs.Def("sync-data->err-msg", new ExceptionMessageFormatter(), "\"class,message\" of a failed sync's data.", SyncEventAfterAuthDefs.Keys("ex-class", "ex-message"));
        }
    }

    public static class sync_event_after_auth_expr_2
    {
        public static void eval()
        {
            // The map comes before the plain error symbol, so the arglist reads [{:keys [db-kv]}
            // error].
            SyncEventAfterAuthDefs.Def("report-sync-error", new StatisticsEventFilter(), "Reports a websocket error as a statistics event, unless the ws config swallows it.", SyncEventAfterAuthDefs.Keys("db-kv"), Symbol.intern(null, "error"));
        }
    }

    public static class sync_event_after_auth_expr_3
    {
        public static void eval()
        {
            // The first parameter is named _, and the keys map comes second.
            SyncEventAfterAuthDefs.Def("stop-server-events", new UsernameChangeHandler(), "When the user changes, stops the old user's server events.", Symbol.intern(null, "_"), SyncEventAfterAuthDefs.Keys("old-username", "username"));
        }
    }

    public static class sync_event_after_auth_expr_4
    {
        public static void eval()
        {
            SyncEventAfterAuthDefs.Def("register-server-events", new ConfigChangeHandler(), "When the user changes and websockets are on, registers the user's server events with the dynamic config's ws config.", SyncEventAfterAuthDefs.Keys("db-kv", "f-enable-ws"), SyncEventAfterAuthDefs.Keys("old-username", "username"));
        }
    }

    public static class sync_event_after_auth_expr_5
    {
        public static void eval()
        {
            SyncEventAfterAuthDefs.Def("ws-config-ms", new HeartbeatConfigUpdater(), "The ws config with its heartbeat times in milliseconds.", SyncEventAfterAuthDefs.Keys("ws-config"));
        }
    }

    public static class sync_event_after_auth_expr_6
    {
        public static void eval()
        {
            SyncEventAfterAuthDefs.Def("patch-config", new EditScriptPatcher(), "old with the editscript edits applied.", Symbol.intern(null, "old"), Symbol.intern(null, "edits"));
        }
    }

    public static class sync_event_after_auth_expr_7
    {
        public static void eval()
        {
            Var v = RT.var(SyncEventAfterAuthDefs.Ns, "system-map");
            // The map holds the fn objects read from the two vars' roots at this moment, not the
            // vars themselves. Rebinding stop-server-events or register-server-events later leaves
            // it unchanged, and an unbound var would leave an Unbound marker in it. The
            // register-server-events entry is keyed by a keyword namespaced under op-id, not
            // event-id, and like the subscription-error entry its handler is a new object made
            // here.
            v.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[] {
                Keyword.intern(null, "event-fns"), RT.mapUniqueKeys(new object[] {
                    Keyword.intern("event-id", "auth-update"), RT.var(SyncEventAfterAuthDefs.Ns, "stop-server-events").getRawRoot(),
                    Keyword.intern("event-id", "login-success"), RT.var(SyncEventAfterAuthDefs.Ns, "register-server-events").getRawRoot(),
                    Keyword.intern("op-id", "register-server-events"), new SyncDataErrorReporter(),
                    Keyword.intern("event-id", "subscription-error"), new SubscriptionErrorReporter() }) }));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), "Server events over the websocket after auth: registered for each new user, their sync errors reported." }));
        }
    }
}
