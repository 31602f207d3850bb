/*
 * Registers open-timeline by binding the var root to a new TimelineFn. The metadata gives arglists
 * for an env map destructured for f-game-time and a timeline map destructured for timeline-id,
 * perform-id, triggers, duration and start-cond, plus location entries.
 */
namespace nornerio
{
    using System.Collections;
    using clojure.lang;


	public static class perform_expr_5
	{

/// <summary>
/// TimelineFn also needs links-or-timer bound, so perform_expr_4's Register must run before the
/// first call as well. The order between the two Register calls does not matter.
/// </summary>
public static void Register()
{
((clojure.lang.Var)(RT.var("nornerio.perform", "open-timeline"))).bindRoot(((clojure.lang.IFn)(new TimelineFn())));
((clojure.lang.Var)(RT.var("nornerio.perform", "open-timeline"))).setMeta(((clojure.lang.IPersistentMap)(RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "arglists")), clojure.lang.PersistentList.create(((IList)(new object[] {RT.vector(new object[] {RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "keys")), RT.vector(new object[] {clojure.lang.Symbol.intern(null, "f-game-time")})}), RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "keys")), RT.vector(new object[] {clojure.lang.Symbol.intern(null, "timeline-id"), clojure.lang.Symbol.intern(null, "perform-id"), clojure.lang.Symbol.intern(null, "triggers"), clojure.lang.Symbol.intern(null, "duration"), clojure.lang.Symbol.intern(null, "start-cond")}), (Keyword.intern(null, "as")), clojure.lang.Symbol.intern(null, "timeline")})})}))), (Keyword.intern(null, "source-span")), RT.mapUniqueKeys(new object[] {(Keyword.intern(null, "start-line")), 114, (Keyword.intern(null, "start-column")), 2, (Keyword.intern(null, "end-line")), 138, (Keyword.intern(null, "end-column")), 46}), (Keyword.intern(null, "column")), 2, (Keyword.intern(null, "line")), 114, (Keyword.intern(null, "file")), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"}))));
}

	}
}
