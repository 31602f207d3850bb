/*
 * Registers open-perform by binding its var root to a new OpenPerformFn. It sets arglists showing
 * an env map destructured for db-kv and f-game-time and a perform map destructured for perform-id,
 * along with location entries.
 */
namespace nornerio
{
    using System.Collections;
    using clojure.lang;


	public static class perform_expr_3
	{

/// <summary>
/// Code that derefs nornerio.perform/open-perform sees this function only after Register has run. A
/// later call rebinds the root to a new instance.
/// </summary>
public static void Register()
{
((clojure.lang.Var)(RT.var("nornerio.perform", "open-perform"))).bindRoot(((clojure.lang.IFn)(new OpenPerformFn())));
((clojure.lang.Var)(RT.var("nornerio.perform", "open-perform"))).setMeta(((clojure.lang.IPersistentMap)(RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "arglists")), clojure.lang.PersistentList.create(((IList)(new object[] {RT.vector(new object[] {RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "keys")), RT.vector(new object[] {clojure.lang.Symbol.intern(null, "db-kv"), clojure.lang.Symbol.intern(null, "f-game-time")})}), RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "keys")), RT.vector(new object[] {clojure.lang.Symbol.intern(null, "perform-id")}), (Keyword.intern(null, "as")), clojure.lang.Symbol.intern(null, "perform")})})}))), (Keyword.intern(null, "source-span")), RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "start-line")), 92, (Keyword.intern(null, "start-column")), 2, (Keyword.intern(null, "end-line")), 102, (Keyword.intern(null, "end-column")), 37}), (Keyword.intern(null, "column")), 2, (Keyword.intern(null, "line")), 92, (Keyword.intern(null, "file")), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"}))));
}

	}
}
