using RT = clojure.lang.RT;

/// <summary>
/// Effect for a card-play message. It parses the variant-specific fields through parse-da-pai and
/// emits one :action-type/da-pai event that also includes the game type and seat id.
/// </summary>
public class DaPaiEffect : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading the keyword :event-id
	/// </summary>
	internal static clojure.lang.Keyword EventIdKey;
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
	/// Cache the value of reading :action-type/da-pai
	/// </summary>
	internal static clojure.lang.Keyword DaPaiActionTypeKey;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.legacy-game/parse-da-pai
	/// </summary>
	internal static clojure.lang.Var ParseDaPaiVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/next
	/// </summary>
	internal static clojure.lang.Var NextVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq?
	/// </summary>
	internal static clojure.lang.Var IsSeqVar;
	/// <summary>
	/// Cache the value of #&apos;nornerio.integrated-client.utils/safe-parse-long
	/// </summary>
	internal static clojure.lang.Var SafeParseLongVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/first
	/// </summary>
	internal static clojure.lang.Var FirstVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq
	/// </summary>
	internal static clojure.lang.Var SeqVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/merge
	/// </summary>
	internal static clojure.lang.Var MergeVar;

	static DaPaiEffect()
	{
		EventIdKey = clojure.lang.Keyword.intern(null, "event-id");
		SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
		EventsKey = clojure.lang.Keyword.intern(null, "events");
		GameActionTypeKey = clojure.lang.Keyword.intern(null, "game-action-type");
		GameTypeKey = clojure.lang.Keyword.intern(null, "game-type");
		LegacyGameActionEventIdKey = clojure.lang.Keyword.intern("event-id", "legacy-game-action");
		SeatIdKey = clojure.lang.Keyword.intern(null, "seat-id");
		DaPaiActionTypeKey = clojure.lang.Keyword.intern("action-type", "da-pai");
		ParseDaPaiVar = RT.var("nornerio.integrated-client.legacy-game", "parse-da-pai");
		NextVar = RT.var("clojure.core", "next");
		IsSeqVar = RT.var("clojure.core", "seq?");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		FirstVar = RT.var("clojure.core", "first");
		SeqVar = RT.var("clojure.core", "seq");
		MergeVar = RT.var("clojure.core", "merge");
	}

	/// <summary>
	/// The message layout is assumed to be [tag, x, seat id, variant fields...]. The first two
	/// fields are skipped and not read.
	/// </summary>
	public override object invoke(object state, object message)
	{
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state);
		// A seq state is converted to a map so that :syncing-legacy-game can be looked up by key.
		object stateMap = (((isSeq is bool isSeqFlag) ? isSeqFlag : (isSeq != null)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)state)) : state);
		object syncingLegacyGame = RT.get(stateMap, SyncingLegacyGameKey);
		clojure.lang.ISeq fields = (clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(message);
		clojure.lang.ISeq afterFirst = (clojure.lang.ISeq)((clojure.lang.IFn)NextVar.getRawRoot()).invoke(fields);
		clojure.lang.ISeq afterSecond = (clojure.lang.ISeq)((clojure.lang.IFn)NextVar.getRawRoot()).invoke(afterFirst);
		object seatId = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(afterSecond);
		// daPaiFields is null when nothing follows the seat id. Parse methods then read null for
		// every field.
		clojure.lang.ISeq daPaiFields = (clojure.lang.ISeq)((clojure.lang.IFn)NextVar.getRawRoot()).invoke(afterSecond);
		// The game type comes from the synced game. If there is no synced game, the keyword lookup
		// gives null and dispatch falls to :default.
		object gameType = ((clojure.lang.IFn)GameTypeKey).invoke(syncingLegacyGame);
		// The normalised stateMap is passed on, so parse methods can rely on map lookups.
		object daPai = ((clojure.lang.IFn)ParseDaPaiVar.getRawRoot()).invoke(gameType, stateMap, daPaiFields);
		// A null or false parse result gives a null effect, so there is no event at all. Otherwise
		// the parsed keys are merged over the base event, and a parsed key with the same name as a
		// base key replaces it.
		return ((daPai is bool daPaiFlag) ? daPaiFlag : (daPai != null)) ? (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { EventsKey, (clojure.lang.APersistentVector)RT.vector(new object[] { ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke((clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { EventIdKey, LegacyGameActionEventIdKey, GameActionTypeKey, DaPaiActionTypeKey, GameTypeKey, gameType, SeatIdKey, ((clojure.lang.IFn)SafeParseLongVar.getRawRoot()).invoke(seatId) }), daPai) }) }) : null;
	}

	/// <summary>
	/// Arity 2: state and message.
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
	public static class legacy_game_expr_30
	{
		/// <summary>
		/// Bound to the "&lt;sg_Da_Pai&gt;" tag.
		/// </summary>
		public static void eval()
		{
			((clojure.lang.MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod(
				"<sg_Da_Pai>",
				(clojure.lang.IFn)new DaPaiEffect());
		}
	}
}
