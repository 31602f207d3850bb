using RT = clojure.lang.RT;

/// <summary>
/// Trump-calling (jiao-zhu) effect class. It caches host-type-id-&gt;host-type-keyword and
/// :host-type, so a numeric host type id is turned into a keyword. It also caches contains? and the
/// keywords :sdh, :eqw, :prisavio and :edh, which include no :ddz variant.
/// </summary>
public partial class JiaoZhuValidator : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading :action-type/jiao-zhu
	/// </summary>
	internal static clojure.lang.Keyword JiaoZhuActionTypeKey;
	/// <summary>
	/// Cache the value of reading the keyword :eqw
	/// </summary>
	internal static clojure.lang.Keyword EqwKey;
	/// <summary>
	/// Cache the value of reading the keyword :event-id
	/// </summary>
	internal static clojure.lang.Keyword EventIdKey;
	/// <summary>
	/// Cache the value of reading the keyword :host-type
	/// </summary>
	internal static clojure.lang.Keyword HostTypeKey;
	/// <summary>
	/// Cache the value of reading the keyword :syncing-legacy-game
	/// </summary>
	internal static clojure.lang.Keyword SyncingLegacyGameKey;
	/// <summary>
	/// Cache the value of reading the keyword :events
	/// </summary>
	internal static clojure.lang.Keyword EventsKey;
	/// <summary>
	/// Cache the value of reading the keyword :game-action-type
	/// </summary>
	internal static clojure.lang.Keyword GameActionTypeKey;
	/// <summary>
	/// Cache the value of reading the keyword :sdh
	/// </summary>
	internal static clojure.lang.Keyword SdhKey;
	/// <summary>
	/// Cache the value of reading the keyword :game-type
	/// </summary>
	internal static clojure.lang.Keyword GameTypeKey;
	/// <summary>
	/// Cache the value of reading the keyword :event-id/legacy-game-action
	/// </summary>
	internal static clojure.lang.Keyword LegacyGameActionEventIdKey;
	/// <summary>
	/// Cache the value of reading the keyword :seat-id
	/// </summary>
	internal static clojure.lang.Keyword SeatIdKey;
	/// <summary>
	/// Cache the value of reading the keyword :prisavio
	/// </summary>
	internal static clojure.lang.Keyword PrisavioKey;
	/// <summary>
	/// Cache the value of reading the keyword :edh
	/// </summary>
	internal static clojure.lang.Keyword EdhKey;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/contains?
	/// </summary>
	internal static clojure.lang.Var ContainsVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.legacy-game/host-type-id-&gt;host-type-keyword
	/// </summary>
	internal static clojure.lang.Var HostTypeIdToKeywordVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/nth
	/// </summary>
	internal static clojure.lang.Var NthVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq?
	/// </summary>
	internal static clojure.lang.Var IsSeqVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.utils/safe-parse-long
	/// </summary>
	internal static clojure.lang.Var SafeParseLongVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq
	/// </summary>
	internal static clojure.lang.Var SeqVar;

	/// <summary>
	/// Keywords are interned and vars resolved once when the type is first used.
	/// </summary>
	static JiaoZhuValidator()
	{
		JiaoZhuActionTypeKey = clojure.lang.Keyword.intern("action-type", "jiao-zhu");
		EqwKey = clojure.lang.Keyword.intern(null, "eqw");
		EventIdKey = clojure.lang.Keyword.intern(null, "event-id");
		HostTypeKey = clojure.lang.Keyword.intern(null, "host-type");
		SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
		EventsKey = clojure.lang.Keyword.intern(null, "events");
		GameActionTypeKey = clojure.lang.Keyword.intern(null, "game-action-type");
		SdhKey = clojure.lang.Keyword.intern(null, "sdh");
		GameTypeKey = clojure.lang.Keyword.intern(null, "game-type");
		LegacyGameActionEventIdKey = clojure.lang.Keyword.intern("event-id", "legacy-game-action");
		SeatIdKey = clojure.lang.Keyword.intern(null, "seat-id");
		PrisavioKey = clojure.lang.Keyword.intern(null, "prisavio");
		EdhKey = clojure.lang.Keyword.intern(null, "edh");
		ContainsVar = RT.var("clojure.core", "contains?");
		HostTypeIdToKeywordVar = RT.var("nornerio.integrated-client.legacy-game", "host-type-id->host-type-keyword");
		NthVar = RT.var("clojure.core", "nth");
		IsSeqVar = RT.var("clojure.core", "seq?");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		SeqVar = RT.var("clojure.core", "seq");
	}

	/// <summary>
	/// Arity 2 only: state and message.
	/// </summary>
	public override bool HasArity(int arity)
	{
		if (arity != 2)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
}
