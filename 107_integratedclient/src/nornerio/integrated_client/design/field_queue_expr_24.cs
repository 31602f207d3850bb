/*
 * Installs the handler for the on-game-link-valid-opened var in the field-queue namespace and then
 * attaches its metadata. eval does both steps in order: bindRoot sets the root value that callers
 * reading the var will see, and setMeta replaces the var's whole metadata map with the arglists, a
 * doc string and a source position.
 */
using clojure.lang;
#pragma warning disable 109,1591

namespace nornerio.integrated_client.design
{
	/// <summary>
	/// Holds no state; its only member is the eval step below.
	/// </summary>
	public static class field_queue_expr_24
	{
		/// <summary>
		/// Calling eval again creates a fresh handler and rebinds the root, so lookups through the
		/// var get the newest one, and the metadata is rebuilt each time as well.
		/// </summary>
		public static void eval()
		{
			// Binds the root of the valid-open hook. The metadata below gives its expected
			// argument shape.
			RT.var("nornerio.integrated-client.design.field-queue", "on-game-link-valid-opened").bindRoot(new OnGameLinkValidOpenedHandler());
			// Arglists: a context holding in-game-queue, design safe-game-server and design
			// queue-on-going, plus an options map holding hyperlink.
			RT.var("nornerio.integrated-client.design.field-queue", "on-game-link-valid-opened").setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { ((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern(null, "in-game-queue"), Symbol.intern("design", "safe-game-server"), Symbol.intern("design", "queue-on-going") })), Keyword.intern(null, "as"), Symbol.intern(null, "ctx"))), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern(null, "hyperlink") })))) })) }), Keyword.intern(null, "doc"), "C#域的游戏超链接被合法地打开后，在场景匹配、等待跳转和跳转前。", Keyword.intern(null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 358, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 378, Keyword.intern(null, "end-column"), 65)), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 358, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj")));
		}
	}
}
