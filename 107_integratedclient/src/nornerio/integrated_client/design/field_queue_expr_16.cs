/*
 * Binds the updated-field-history Var to a new UpdatedFieldHistory instance and sets its metadata.
 * Callers that resolve the Var at call time use this instance after Register runs.
 */
using clojure.lang;

namespace nornerio.integrated_client.design
{
	public static class field_queue_expr_16
	{
		public static void Register()
		{
			// RT.var creates the Var if it does not already exist.
			Var v = RT.var("nornerio.integrated-client.design.field-queue", "updated-field-history");
			v.bindRoot((IFn)new UpdatedFieldHistory());
			// The metadata holds the arglists, here a destructured map plus new-ids, along with
			// position and file details.
			v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
			{
				Keyword.intern(null, "arglists"),
				PersistentList.create((System.Collections.IList)new object[]
				{
					RT.vector(new object[]
					{
						RT.mapUniqueKeys(new object[]
						{
							Keyword.intern(null, "keys"),
							RT.vector(new object[] { Symbol.intern("design", "legacy-game-history"), Symbol.intern(null, "f-now") })
						}),
						Symbol.intern(null, "new-ids")
					})
				}),
				Keyword.intern(null, "source-span"),
				RT.mapUniqueKeys(new object[]
				{
					Keyword.intern(null, "start-line"), 248,
					Keyword.intern(null, "start-column"), 2,
					Keyword.intern(null, "end-line"), 256,
					Keyword.intern(null, "end-column"), 44
				}),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 248,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"
			}));
		}
	}
	
}
