/*
 * Defines effect-as-data-sync, a multimethod that dispatches on the event's :event/type and falls
 * back to the :default dispatch value. Creation is skipped when the var already holds a MultiFn,
 * so running eval again keeps the methods already added.
 */
using System;
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
    public static class server_event_expr_0
    {
        //var: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //value: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //expression: (defmulti effect-as-data-sync (fn [_ event] (:event/type event)))
        //class: clojure.lang.dynamic,file: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj
        public static void eval()
        {
            Var var = RT.var("nornerio.data-sync.sync-source.server-event", "effect-as-data-sync");
            var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj"));
            // The MultiFn is built only when the var is unbound or holds something other than a
            // MultiFn; both setMeta calls replace the var's metadata with a map holding only
            // :file.
            if (!(var.hasRoot() ? var.deref() is MultiFn : var.hasRoot()))
            {
                var dynamicVar = RT.var("nornerio.data-sync.sync-source.server-event", "effect-as-data-sync");
                // Dispatch values are matched through the global hierarchy, so an :event/type
                // derived from a registered value also selects that value's method.
                dynamicVar.bindRoot(new MultiFn("effect-as-data-sync", (IFn)new EventTypeDispatch().withMeta(RT.mapUniqueKeys(Keyword.intern(null, "line"), 5, Keyword.intern(null, "column"), 32, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 5, Keyword.intern(null, "start-column"), 32, Keyword.intern(null, "end-line"), 5, Keyword.intern(null, "end-column"), 65))), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                dynamicVar.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj"));
            }
        }
    }
}

public class EventTypeDispatch : AFunction {
    internal static Keyword EventTypeKeyword = Keyword.intern("event", "type");
    public EventTypeDispatch() {
    }
    /// <summary>
    /// The data system is ignored. An event without :event/type dispatches on nil, which reaches
    /// the :default method unless nil has a method of its own; for example {:event/type
    /// :add-visible-fields} selects AddVisibleFields.
    /// </summary>
    public override Object invoke(Object _, Object @event) {
        return EventTypeKeyword.invoke(@event);
    }
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        else {
            return true;
        }
    }
}
