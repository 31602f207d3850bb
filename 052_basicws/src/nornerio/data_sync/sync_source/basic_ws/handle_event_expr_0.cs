/*
 * Switches the current namespace to pull-response, requires the subscription namespace under alias
 * sub, and records pull-response in *loaded-libs*.
 */
using System.Runtime;
using clojure.lang;

namespace nornerio.data_sync.sync_source.basic_ws
{
    public static class handle_event_expr_0
    {
        public static void eval()
        {
            ((IFn)(object)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)Symbol.intern((string)null, "nornerio.data-sync.sync-source.basic-ws.pull-response"));
            ((IFn)(object)new RequireFunction()).invoke();
            // Two different constant symbols are compared here, so registration always runs.
            if (!Symbol.intern((string)null, "nornerio.data-sync.sync-source.basic-ws.pull-response").Equals((object)Symbol.intern((string)null, "clojure.core")))
            {
                // runInTransaction provides the transaction that commute inside
                // RegisterLoadedLibFunction requires.
                LockingTransaction.runInTransaction((IFn)new RegisterLoadedLibFunction());
            }
        }
    }
}
