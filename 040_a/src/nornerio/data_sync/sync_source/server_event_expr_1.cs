/*
 * Registers DefaultEffect as the :default method of effect-as-data-sync. The cast to MultiFn needs
 * the multimethod to have been created first.
 */
using System;
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
    public static class server_event_expr_1
    {
        //var: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //value: #'nornerio.data-sync.sync-source.server-event/effect-as-data-sync
        //expression: (. effect-as-data-sync
        //  (addMethod :default (fn [_ _] nil)))
        //class: clojure.lang.dynamic,file: /Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/server_event.clj
        public static void eval() {
            ((MultiFn)RT.var("nornerio.data-sync.sync-source.server-event", "effect-as-data-sync").getRawRoot()).addMethod(Keyword.intern(null, "default"), new DefaultEffect());
        }
    }
}

/// <summary>
/// Returns nil for any data system and event, so an event type with no method of its own adds no
/// effects to the result merged in ReceiveDirectEvent.
/// </summary>
public class DefaultEffect : AFunction
{
	public DefaultEffect()
	{
	}
	
	public override Object invoke(Object dataSys, Object @event)
	{
		return null;
	}
	
	public override bool HasArity(int arity)
	{
		if(arity != 2)
			return false;
		else
		{
			return true;
		}
	}
}
