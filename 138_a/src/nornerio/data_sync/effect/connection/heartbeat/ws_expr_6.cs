/*
 * Binds the root of the on-heartbeat Var in the heartbeat ws namespace to a new
 * HeartbeatStartHandler and attaches metadata to it, so calls through that Var run the start
 * handler.
 */
using clojure.lang;

namespace nornerio.data_sync.effect.connection.heartbeat
{
	public static class ws_expr_6
	{
		public static void eval()
		{
			// RT.var interns the Var if it does not exist yet, so binding works even before
			// anything else has referred to it.
			Var var = RT.var("nornerio.data-sync.effect.connection.heartbeat.ws", "on-heartbeat");
			// The root holds a single handler instance that every caller of the Var shares.
			var.bindRoot(new HeartbeatStartHandler());
			// setMeta replaces the Var's metadata with this map. :arglists lists the deps keys and
			// the opts keys the handler destructures, followed by a doc string and entries for the
			// source location.
			var.setMeta((IPersistentMap)(new PersistentArrayMap(new
			object[12]
			{
				Keyword.intern((string)null, "arglists"),
				PersistentList.create((System.Collections.IList)new object[1]
				{
					(APersistentVector)RT.vector(new object[2]
					{
						(APersistentMap)new PersistentArrayMap(new
						object[2]
						{
							Keyword.intern((string)null, "keys"),
							(APersistentVector)RT.vector(new object[3]
							{
								Symbol.intern((string)null, "f-real-time"),
								Symbol.intern((string)null, "f-get-sync-conn"),
								Symbol.intern((string)null, "network-delegate")
							})
						}),
						(APersistentMap)new PersistentArrayMap(new
						object[2]
						{
							Keyword.intern((string)null, "keys"),
							(APersistentVector)RT.vector(new object[5]
							{
								Symbol.intern((string)null, "conn"),
								Symbol.intern((string)null, "ping-id"),
								Symbol.intern((string)null, "from-req"),
								Symbol.intern((string)null, "from-effect"),
								Symbol.intern((string)null, "heartbeat-config")
							})
						})
					})
				}),
				Keyword.intern((string)null, "doc"),
				"发起心跳，启动超时计时器。",
				Keyword.intern((string)null, "source-span"),
				new PersistentArrayMap(new
				object[8]
				{
					Keyword.intern((string)null, "start-line"),
					84,
					Keyword.intern((string)null, "start-column"),
					2,
					Keyword.intern((string)null, "end-line"),
					103,
					Keyword.intern((string)null, "end-column"),
					81
				}),
				Keyword.intern((string)null, "column"),
				2,
				Keyword.intern((string)null, "line"),
				84,
				Keyword.intern((string)null, "file"),
				"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/effect/connection/heartbeat/ws.clj"
			})));
		}
	}
}
