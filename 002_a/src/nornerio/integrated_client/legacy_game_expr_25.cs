using Constants = Magic.Constants;
using RT = clojure.lang.RT;

/// <summary>
/// Effect for the win-settlement message. It marks the synced game entity as settled and emits one
/// legacy-game action event. The message content is never read.
/// </summary>
public class WinBalanceEffect : clojure.lang.AFunction
{
	/// <summary>
	/// Cache the value of reading the keyword :db-kv
	/// </summary>
	internal static clojure.lang.Keyword DbKvKey;
	/// <summary>
	/// Cache the value of reading the keyword :event-id
	/// </summary>
	internal static clojure.lang.Keyword EventIdKey;
	/// <summary>
	/// Cache the value of reading the keyword :syncing-legacy-game
	/// </summary>
	internal static clojure.lang.Keyword SyncingLegacyGameKey;
	/// <summary>
	/// Cache the value of reading the keyword :win-balance-done?
	/// </summary>
	internal static clojure.lang.Keyword WinBalanceDoneKey;
	/// <summary>
	/// Cache the value of reading the keyword :events
	/// </summary>
	internal static clojure.lang.Keyword EventsKey;
	/// <summary>
	/// Cache the value of reading the keyword :entity-id
	/// </summary>
	internal static clojure.lang.Keyword EntityIdKey;
	/// <summary>
	/// Cache the value of reading the keyword :game-action-type
	/// </summary>
	internal static clojure.lang.Keyword GameActionTypeKey;
	/// <summary>
	/// Cache the value of reading the keyword :event-id/legacy-game-action
	/// </summary>
	internal static clojure.lang.Keyword LegacyGameActionEventIdKey;
	/// <summary>
	/// Cache the value of reading :action-type/win-balance
	/// </summary>
	internal static clojure.lang.Keyword WinBalanceActionTypeKey;
	/// <summary>
	/// Cache the value of reading the keyword :db-tx
	/// </summary>
	internal static clojure.lang.Keyword DbTxKey;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/nth
	/// </summary>
	internal static clojure.lang.Var NthVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq?
	/// </summary>
	internal static clojure.lang.Var IsSeqVar;
	/// <summary>
	/// Cache the value of #&apos;clojure.core/seq
	/// </summary>
	internal static clojure.lang.Var SeqVar;

	/// <summary>
	/// :event-id/legacy-game-action and :action-type/win-balance are namespaced keywords. They are
	/// not the same as the plain :event-id and :game-action-type keys they are stored under.
	/// </summary>
	static WinBalanceEffect()
	{
		DbKvKey = clojure.lang.Keyword.intern(null, "db-kv");
		EventIdKey = clojure.lang.Keyword.intern(null, "event-id");
		SyncingLegacyGameKey = clojure.lang.Keyword.intern(null, "syncing-legacy-game");
		WinBalanceDoneKey = clojure.lang.Keyword.intern(null, "win-balance-done?");
		EventsKey = clojure.lang.Keyword.intern(null, "events");
		EntityIdKey = clojure.lang.Keyword.intern(null, "entity-id");
		GameActionTypeKey = clojure.lang.Keyword.intern(null, "game-action-type");
		LegacyGameActionEventIdKey = clojure.lang.Keyword.intern("event-id", "legacy-game-action");
		WinBalanceActionTypeKey = clojure.lang.Keyword.intern("action-type", "win-balance");
		DbTxKey = clojure.lang.Keyword.intern(null, "db-tx");
		NthVar = RT.var("clojure.core", "nth");
		IsSeqVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}

	public override clojure.lang.APersistentMap invokeTyped(object state, object message)
	{
		// A seq-shaped state is turned into a map first, so the RT.get lookup below works for both
		// shapes.
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state);
		object stateMap = (((isSeq is bool b) ? b : (isSeq != null)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)state)) : state);
		object dbKv = RT.get(stateMap, DbKvKey);
		// The entity id comes from calling :db-kv with :syncing-legacy-game. A null :db-kv throws
		// before any effect is built.
		object entityId = ((clojure.lang.IFn)dbKv).invoke(SyncingLegacyGameKey);
		// The transaction and the event go out together in one map: :db-tx sets :win-balance-done?
		// to true, and :events carries {:event-id :event-id/legacy-game-action :game-action-type
		// :action-type/win-balance}.
		return (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { DbTxKey, (clojure.lang.APersistentVector)RT.vector(new object[] { (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { EntityIdKey, entityId, WinBalanceDoneKey, Constants.True }) }), EventsKey, (clojure.lang.APersistentVector)RT.vector(new object[] { (clojure.lang.APersistentMap)RT.mapUniqueKeys(new object[] { EventIdKey, LegacyGameActionEventIdKey, GameActionTypeKey, WinBalanceActionTypeKey }) }) });
	}

	public override object invoke(object state, object message) => this.invokeTyped(state, message);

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
	public static class legacy_game_expr_25
	{
		/// <summary>
		/// Bound to the "&lt;sg_Win_Balance&gt;" tag on the message-&gt;effect multimethod.
		/// </summary>
		public static void eval()
		{
			((clojure.lang.MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod(
				"<sg_Win_Balance>",
				(clojure.lang.IFn)new WinBalanceEffect());
		}
	}
}
