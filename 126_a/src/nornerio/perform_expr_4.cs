/*
 * Registers links-or-timer by binding its var root to a new LinksOrTimerFn and setting arglists
 * for its four positional parameters, plus location metadata.
 */
namespace nornerio
{
    using System.Collections;
    using clojure.lang;


	public static class perform_expr_4
	{

/// <summary>
/// IndexedLinksFn and TimelineFn fetch this var's root on every call, so this must run before any
/// timeline is opened.
/// </summary>
public static void Register()
{
((clojure.lang.Var)(RT.var("nornerio.perform", "links-or-timer"))).bindRoot(((clojure.lang.IFn)(new LinksOrTimerFn())));
((clojure.lang.Var)(RT.var("nornerio.perform", "links-or-timer"))).setMeta(((clojure.lang.IPersistentMap)(RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "arglists")), clojure.lang.PersistentList.create(((IList)(new object[] {RT.vector(new object[] {clojure.lang.Symbol.intern(null, "hyperlinks"), clojure.lang.Symbol.intern(null, "start-offset"), clojure.lang.Symbol.intern(null, "game-now"), clojure.lang.Symbol.intern(null, "timer-id")})}))), (Keyword.intern(null, "source-span")), RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "start-line")), 104, (Keyword.intern(null, "start-column")), 2, (Keyword.intern(null, "end-line")), 112, (Keyword.intern(null, "end-column")), 37}), (Keyword.intern(null, "column")), 2, (Keyword.intern(null, "line")), 104, (Keyword.intern(null, "file")), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"}))));
}

	}
}
