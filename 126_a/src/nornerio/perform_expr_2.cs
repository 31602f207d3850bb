/*
 * Registers next-perform-record. Its var root is bound to a new PerformEventBuilder. Its metadata
 * is replaced with arglists, which show a perform record destructured by script, run, pre-stop-at
 * and stop-at plus a now argument, and with line, column, source-span and file entries.
 */
namespace nornerio
{
    using System.Collections;
    using clojure.lang;


	public static class perform_expr_2
	{

/// <summary>
/// Must run before OpenPerformFn is invoked, because that class reads this var's root on every
/// call. Running it again installs a fresh instance.
/// </summary>
public static void Register()
{
((clojure.lang.Var)(RT.var("nornerio.perform", "next-perform-record"))).bindRoot(((clojure.lang.IFn)(new PerformEventBuilder())));
((clojure.lang.Var)(RT.var("nornerio.perform", "next-perform-record"))).setMeta(((clojure.lang.IPersistentMap)(RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "arglists")), clojure.lang.PersistentList.create(((IList)(new object[] {RT.vector(new object[] {RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "keys")), RT.vector(new object[] {clojure.lang.Symbol.intern(null, "script"), clojure.lang.Symbol.intern(null, "run"), clojure.lang.Symbol.intern(null, "pre-stop-at"), clojure.lang.Symbol.intern(null, "stop-at")}), (Keyword.intern(null, "as")), clojure.lang.Symbol.intern(null, "perform-record")}), clojure.lang.Symbol.intern(null, "now")})}))), (Keyword.intern(null, "source-span")), RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "start-line")), 39, (Keyword.intern(null, "start-column")), 2, (Keyword.intern(null, "end-line")), 90, (Keyword.intern(null, "end-column")), 65}), (Keyword.intern(null, "column")), 2, (Keyword.intern(null, "line")), 39, (Keyword.intern(null, "file")), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"}))));
}

	}
}
