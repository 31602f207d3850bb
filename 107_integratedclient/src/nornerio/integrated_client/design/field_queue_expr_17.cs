/*
 * Binds the update-queue-ids Var to a new UpdateQueueIdsFunction, which StrategyQueueRunner calls
 * through this Var. Register must run before the runner's first call, or the Var has no root to
 * invoke.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
	public static class field_queue_expr_17
	{
		public static void Register()
		{
			Var v = RT.var("nornerio.integrated-client.design.field-queue", "update-queue-ids");
			v.bindRoot((IFn)new UpdateQueueIdsFunction());
			// Records the three-argument arglist and position metadata for the Var.
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
			{
				Keyword.intern(null, "arglists"),
				PersistentList.create((System.Collections.IList)new object[]
				{
					RT.vector(new object[] { Symbol.intern(null, "cur-ids"), Symbol.intern(null, "strategy-mode"), Symbol.intern(null, "ids") })
				}),
				Keyword.intern(null, "source-span"),
				RT.mapUniqueKeys(new object[]
				{
					Keyword.intern(null, "start-line"), 258,
					Keyword.intern(null, "start-column"), 2,
					Keyword.intern(null, "end-line"), 266,
					Keyword.intern(null, "end-column"), 17
				}),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 258,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
			}));
		}
	}
	
}
