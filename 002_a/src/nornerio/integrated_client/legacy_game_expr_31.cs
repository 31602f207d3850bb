using RT = clojure.lang.RT;

/// <summary>
/// Bidding (jiao-fen) effect class. It caches the game-type keywords :eqw, :sdh, :prisavio, :ddz and
/// :edh together with contains?, which fits a membership test on the game type. It also caches the
/// event keys, :score and :seat-id.
/// </summary>
public partial class JiaoFenValidator : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading the keyword :eqw
	/// </summary>
	internal static clojure.lang.Keyword EqwKey;
	/// <summary>
	/// Cache the value of reading the keyword :event-id
	/// </summary>
	internal static clojure.lang.Keyword EventIdKey;
	/// <summary>
	/// Cache the value of reading :action-type/jiao-fen
	/// </summary>
	internal static clojure.lang.Keyword JiaoFenActionTypeKey;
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
	/// Cache the value of reading the keyword :score
	/// </summary>
	internal static clojure.lang.Keyword ScoreKey;
	/// <summary>
	/// Cache the value of reading the keyword :prisavio
	/// </summary>
	internal static clojure.lang.Keyword PrisavioKey;
	/// <summary>
	/// Cache the value of reading the keyword :ddz
	/// </summary>
	internal static clojure.lang.Keyword DdzKey;
	/// <summary>
	/// Cache the value of reading the keyword :edh
	/// </summary>
	internal static clojure.lang.Keyword EdhKey;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/contains?
	/// </summary>
	internal static clojure.lang.Var ContainsVar;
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
	/// Keywords and vars resolved once per type. Their roots are read at each call.
	/// </summary>
	static JiaoFenValidator()
	{
		EqwKey = clojure.lang.Keyword.intern(null, "eqw");
		EventIdKey = clojure.lang.Keyword.intern(null, "event-id");
		JiaoFenActionTypeKey = clojure.lang.Keyword.intern("action-type", "jiao-fen");
		SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
		EventsKey = clojure.lang.Keyword.intern(null, "events");
		GameActionTypeKey = clojure.lang.Keyword.intern(null, "game-action-type");
		SdhKey = clojure.lang.Keyword.intern(null, "sdh");
		GameTypeKey = clojure.lang.Keyword.intern(null, "game-type");
		LegacyGameActionEventIdKey = clojure.lang.Keyword.intern("event-id", "legacy-game-action");
		SeatIdKey = clojure.lang.Keyword.intern(null, "seat-id");
		ScoreKey = clojure.lang.Keyword.intern(null, "score");
		PrisavioKey = clojure.lang.Keyword.intern(null, "prisavio");
		DdzKey = clojure.lang.Keyword.intern(null, "ddz");
		EdhKey = clojure.lang.Keyword.intern(null, "edh");
		ContainsVar = RT.var("clojure.core", "contains?");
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

namespace nornerio.integrated_client
{
	public static class legacy_game_expr_31
	{
		/// <summary>
		/// Bound to the "&lt;sg_JiaoFen&gt;" tag on message-&gt;effect.
		/// </summary>
		public static void eval()
		{
			((clojure.lang.MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod(
				"<sg_JiaoFen>",
				(clojure.lang.IFn)new JiaoFenValidator());
		}
	}
}
