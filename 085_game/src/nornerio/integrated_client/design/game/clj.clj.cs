/*
 * Defines the functions of a Clojure namespace that replays a recorded card game, running on the
 * ClojureCLR runtime. ReplayLoader.Initialize first runs the namespace setup step: it switches to
 * the namespace, sets its doc metadata, requires its dependencies and records it in *loaded-libs*.
 * It then runs the steps that bind vars such as start-replay and with-time-start-cond.
 * StartReplayFn checks the context for a replay or live game already in progress, decodes the
 * replay's logs, and reads the first queue-succ event and the last game-money-change event. From
 * these it returns either a db transaction plus a game hyperlink, or a text hyperlink carrying a
 * message. Helper function objects receive their captured values through instance fields, which
 * are set before the objects are passed to map-indexed or partial.
 */
using System;
using System.Collections;
using clojure.lang;
using Magic;
using RT = clojure.lang.RT;

/// <summary>
/// Runs each load step once per call to Initialize, in a fixed order: namespace setup, then the
/// steps that define the namespace's vars.
/// </summary>
public static class ReplayLoader
{
	public static void Initialize()
	{
		// This step must come first, so the namespace's metadata is set and its required libraries
		// are loaded before any var-defining step runs.
		nornerio.integrated_client.design.game.game_show_expr_0.eval();
		nornerio.integrated_client.design.game.game_replay_expr_0.eval();
		nornerio.integrated_client.design.game.game_replay_expr_1.eval();
		nornerio.integrated_client.design.game.game_replay_expr_2.eval();
		nornerio.integrated_client.design.game.game_replay_expr_3.eval();
		nornerio.integrated_client.design.game.game_replay_expr_4.eval();
		nornerio.integrated_client.design.game.game_replay_expr_5.eval();
		nornerio.integrated_client.design.game.game_replay_expr_6.eval();
		nornerio.integrated_client.design.game.game_replay_expr_7.eval();
		nornerio.integrated_client.design.game.game_replay_expr_8.eval();
		nornerio.integrated_client.design.game.game_replay_expr_9.eval();
		nornerio.integrated_client.design.game.game_replay_expr_10.eval();
		nornerio.integrated_client.design.game.game_replay_expr_11.eval();
	}
}

/// <summary>
/// A zero-argument function that refers clojure.core into the current namespace and then requires
/// the namespace's three dependencies.
/// </summary>
public class ReplayRequires : clojure.lang.AFunction
{
	internal static clojure.lang.Var ReferVar = RT.var("clojure.core", "refer");

	internal static clojure.lang.Var RequireVar = RT.var("clojure.core", "require");

	public override object invoke()
	{
		// An empty binding frame is pushed so that the finally block pops exactly one frame, even
		// when refer or require throws.
		clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
		try
		{
			((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
			// The first two libraries are aliased as hl and u. The third only refers fnk. Whatever
			// require returns is passed back to the caller.
			return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((clojure.lang.APersistentVector)RT.vector(clojure.lang.Symbol.intern(null, "nornerio.hyperlink"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "hl")), (clojure.lang.APersistentVector)RT.vector(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.utils"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "u")), (clojure.lang.APersistentVector)RT.vector(clojure.lang.Symbol.intern(null, "zalnotia.fun-map"), clojure.lang.Keyword.intern(null, "refer"), (clojure.lang.APersistentVector)RT.vector(clojure.lang.Symbol.intern(null, "fnk"))));
		}
		finally
		{
			clojure.lang.Var.popThreadBindings();
		}
	}

	/// <summary>
	/// Only the zero-argument call is supported, matching invoke().
	/// </summary>
	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 0: return true;
		}
		return false;
	}
}

/// <summary>
/// A zero-argument function that conj-es this namespace's symbol, with its doc metadata, into the
/// *loaded-libs* ref through commute.
/// </summary>
public class MarkLibsLoaded : clojure.lang.AFunction
{
	internal static clojure.lang.Var DerefVar = RT.var("clojure.core", "deref");

	internal static clojure.lang.Var CommuteVar = RT.var("clojure.core", "commute");

	internal static clojure.lang.Var ConjVar = RT.var("clojure.core", "conj");

	public override object invoke()
	{
		// commute only works inside a running transaction, so this function has to be run through
		// LockingTransaction.runInTransaction. Because *loaded-libs* holds a set, conj-ing a
		// symbol that is already there leaves it unchanged.
		return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-replay")).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "doc"), "回放牌局" )));
	}

	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 0: return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game
{
	public static class game_show_expr_0
	{
		/// <summary>
		/// The steps run in this order: in-ns creates or selects the namespace, resetMeta replaces
		/// its metadata with the doc map, and then the requires run. Namespace.find relies on in-ns
		/// having already created the namespace.
		/// </summary>
		public static void eval()
		{
			((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-replay")).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "doc"), "回放牌局" )));
			clojure.lang.Namespace.find((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-replay")).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "doc"), "回放牌局" ))).resetMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "doc"), "回放牌局" ));
			// This runs after in-ns, so the refer and the require aliases are installed into this
			// namespace and not into some other one.
			new ReplayRequires().invoke();
			// Symbol equality ignores metadata, so this compares names only. The namespace name
			// differs from clojure.core, so the namespace is recorded as loaded.
			if (!((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.game-replay")).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "doc"), "回放牌局" ))).Equals(clojure.lang.Symbol.intern(null, "clojure.core")))
			{
				// The commute inside MarkLibsLoaded needs a transaction, and runInTransaction
				// provides one.
				clojure.lang.LockingTransaction.runInTransaction(new MarkLibsLoaded());
			}
		}
	}
}

/// <summary>
/// Wraps any message in a text hyperlink. For example, "x" becomes {:hyperlink {:hyperlink/type
/// :hyperlink.type/text, :hyperlink/text "x"}}.
/// </summary>
public class HyperlinkBuilder : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");

	internal static clojure.lang.Keyword HyperlinkTypeTextKey = clojure.lang.Keyword.intern("hyperlink.type", "text");

	internal static clojure.lang.Keyword HyperlinkKey = clojure.lang.Keyword.intern(null, "hyperlink");

	internal static clojure.lang.Keyword HyperlinkTextKey = clojure.lang.Keyword.intern("hyperlink", "text");

	public override clojure.lang.APersistentMap invokeTyped(object msg)
	{
		return (clojure.lang.APersistentMap)RT.mapUniqueKeys( HyperlinkKey, (clojure.lang.APersistentMap)RT.mapUniqueKeys( HyperlinkTypeKey, HyperlinkTypeTextKey, HyperlinkTextKey, msg ));
	}

	public override object invoke(object msg)
	{
		return invokeTyped(msg);
	}

	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 1: return true;
		}
		return false;
	}
}

/// <summary>
/// A predicate for filter. Invoking the :event/type keyword on a nil event, or on an event without
/// that key, yields nil, and nil is not equal to :queue-succ.
/// </summary>
public class IsQueueSuccEvent : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword EventTypeKey = clojure.lang.Keyword.intern("event", "type");

	internal static clojure.lang.Keyword QueueSuccEventKey = clojure.lang.Keyword.intern(null, "queue-succ");

	internal static clojure.lang.Var EqualsVar = RT.var("clojure.core", "=");

	public override object invoke(object evt)
	{
		return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(EventTypeKey.invoke(evt), QueueSuccEventKey);
	}

	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 1: return true;
		}
		return false;
	}
}

/// <summary>
/// Works the same way as IsQueueSuccEvent, but matches events whose :event/type is
/// :game-money-change.
/// </summary>
public class IsGameMoneyChangeEvent : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword EventTypeKey = clojure.lang.Keyword.intern("event", "type");

	internal static clojure.lang.Keyword GameMoneyChangeKey = clojure.lang.Keyword.intern(null, "game-money-change");

	internal static clojure.lang.Var EqualsVar = RT.var("clojure.core", "=");

	public override object invoke(object evt)
	{
		return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(EventTypeKey.invoke(evt), GameMoneyChangeKey);
	}

	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 1: return true;
		}
		return false;
	}
}

/// <summary>
/// A map-indexed callback that adds start and end balances to one user map. LastMoneyChangeEvent
/// must be assigned before the function is handed to map-indexed.
/// </summary>
public class BalanceChangeEntry : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword StartBalanceKey = clojure.lang.Keyword.intern(null, "start-balance");

	internal static clojure.lang.Keyword UsersChangeKey = clojure.lang.Keyword.intern(null, "users-change");

	internal static clojure.lang.Keyword EndBalanceKey = clojure.lang.Keyword.intern(null, "end-balance");

	internal static clojure.lang.Keyword BalanceKey = clojure.lang.Keyword.intern(null, "balance");

	internal static clojure.lang.Keyword AfterBalanceKey = clojure.lang.Keyword.intern(null, "after-balance");

	internal static clojure.lang.Var MergeVar = RT.var("clojure.core", "merge");

	internal static clojure.lang.Var GetInVar = RT.var("clojure.core", "get-in");

	/// <summary>
	/// Holds the last game-money-change event, shared by every user entry. It is nil when the logs
	/// contain no such event.
	/// </summary>
	internal object LastMoneyChangeEvent;

	/// <summary>
	/// pos is the index that map-indexed supplies. It is used as the key into :users-change, so
	/// users and their balance changes are matched by position.
	/// </summary>
	public override object invoke(object pos, object user)
	{
		clojure.lang.IFn merge = (clojure.lang.IFn)MergeVar.getRawRoot();
		clojure.lang.APersistentMap startBalance = (clojure.lang.APersistentMap)RT.mapUniqueKeys( StartBalanceKey, BalanceKey.invoke(user) );
		// get-in returns nil if the event is nil or if any step of the path [:users-change pos
		// :after-balance] is missing.
		object afterBalance = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(this.LastMoneyChangeEvent, (clojure.lang.APersistentVector)RT.vector( UsersChangeKey, pos, AfterBalanceKey ));
		clojure.lang.APersistentMap endBalance;
		// Clojure truthiness: only nil and false skip the :end-balance entry.
		if (!((afterBalance is bool ? (bool)afterBalance : afterBalance != null)))
		{
			// merge ignores a nil map, so in this case any :end-balance already in the user map is
			// kept.
			endBalance = null;
		}
		else
		{
			endBalance = (clojure.lang.APersistentMap)RT.mapUniqueKeys( EndBalanceKey, afterBalance );
		}
		// For example, user {:balance 100} at pos 0, with the event {:users-change
		// [{:after-balance 120}]}, gives {:balance 100, :start-balance 100, :end-balance 120}.
		return merge.invoke(user, startBalance, endBalance);
	}

	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 2: return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// The start-replay function: it takes the context map and a replay map and returns an effect
	/// map.
	/// </summary>
	public class StartReplayFn : clojure.lang.AFunction
	{
		internal static clojure.lang.Keyword HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");

		internal static clojure.lang.Keyword RealTimeGameIdKey = clojure.lang.Keyword.intern("design", "real-time-game-id");

		internal static clojure.lang.Keyword EventIdKey = clojure.lang.Keyword.intern(null, "event-id");

		internal static clojure.lang.Keyword StartLineKey = clojure.lang.Keyword.intern(null, "start-line");

		internal static clojure.lang.Keyword SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");

		internal static clojure.lang.Keyword EventTypeKey = clojure.lang.Keyword.intern("event", "type");

		internal static clojure.lang.Keyword StopAtKey = clojure.lang.Keyword.intern(null, "stop-at");

		internal static clojure.lang.Keyword GameMoneyChangeKey = clojure.lang.Keyword.intern(null, "game-money-change");

		internal static clojure.lang.Keyword RunningReplayKey = clojure.lang.Keyword.intern(null, "running-replay");

		internal static clojure.lang.Keyword LogsKey = clojure.lang.Keyword.intern(null, "logs");

		internal static clojure.lang.Keyword StartBalanceKey = clojure.lang.Keyword.intern(null, "start-balance");

		internal static clojure.lang.Keyword EventsKey = clojure.lang.Keyword.intern(null, "events");

		internal static clojure.lang.Keyword ServerNameKey = clojure.lang.Keyword.intern("server", "name");

		internal static clojure.lang.Keyword EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");

		internal static clojure.lang.Keyword UsersChangeKey = clojure.lang.Keyword.intern(null, "users-change");

		internal static clojure.lang.Keyword FieldKey = clojure.lang.Keyword.intern(null, "field");

		internal static clojure.lang.Keyword EndBalanceKey = clojure.lang.Keyword.intern(null, "end-balance");

		internal static clojure.lang.Keyword GetDecoderKey = clojure.lang.Keyword.intern(null, "f-get-decoder");

		internal static clojure.lang.Keyword PerformKey = clojure.lang.Keyword.intern(null, "perform");

		internal static clojure.lang.Keyword HyperlinkTypeEventsKey = clojure.lang.Keyword.intern("hyperlink.type", "events");

		internal static clojure.lang.Keyword ColumnKey = clojure.lang.Keyword.intern(null, "column");

		internal static clojure.lang.Keyword FromGameReplayKey = clojure.lang.Keyword.intern(null, "from-game-replay");

		internal static clojure.lang.Keyword GameTypeKey = clojure.lang.Keyword.intern("game", "type");

		internal static clojure.lang.Keyword BalanceKey = clojure.lang.Keyword.intern(null, "balance");

		internal static clojure.lang.Keyword AfterBalanceKey = clojure.lang.Keyword.intern(null, "after-balance");

		internal static clojure.lang.Keyword DbAssocKey = clojure.lang.Keyword.intern("db", "assoc");

		internal static clojure.lang.Keyword LineKey = clojure.lang.Keyword.intern(null, "line");

		internal static clojure.lang.Keyword QueueSuccKey = clojure.lang.Keyword.intern(null, "queue-succ");

		internal static clojure.lang.Keyword FieldAttrNameKey = clojure.lang.Keyword.intern("field", "name");

		internal static clojure.lang.Keyword HyperlinkTypeTextKey = clojure.lang.Keyword.intern("hyperlink.type", "text");

		internal static clojure.lang.Keyword FieldAttrGameTypeKey = clojure.lang.Keyword.intern("field", "game-type");

		internal static clojure.lang.Keyword RecordKey = clojure.lang.Keyword.intern(null, "record");

		internal static clojure.lang.Keyword GameReplayPerformIdKey = clojure.lang.Keyword.intern("perform-id", "game-replay");

		internal static clojure.lang.Keyword GameJoinedAndSceneReadyKey = clojure.lang.Keyword.intern("game-flow", "game-joined-and-scene-ready");

		internal static clojure.lang.Keyword EndLineKey = clojure.lang.Keyword.intern(null, "end-line");

		internal static clojure.lang.Keyword StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");

		internal static clojure.lang.Keyword HyperlinkKey = clojure.lang.Keyword.intern(null, "hyperlink");

		internal static clojure.lang.Keyword DbTxKey = clojure.lang.Keyword.intern(null, "db-tx");

		internal static clojure.lang.Keyword FieldIdKey = clojure.lang.Keyword.intern(null, "field-id");

		internal static clojure.lang.Keyword OnMatchKey = clojure.lang.Keyword.intern(null, "on-match");

		internal static clojure.lang.Keyword HyperlinkTypeGameKey = clojure.lang.Keyword.intern("hyperlink.type", "game");

		internal static clojure.lang.Keyword HyperlinkTextKey = clojure.lang.Keyword.intern("hyperlink", "text");

		internal static clojure.lang.Keyword UsersKey = clojure.lang.Keyword.intern(null, "users");

		internal static clojure.lang.Keyword RecordCompressedClojureKey = clojure.lang.Keyword.intern(null, "record-compressed-clojure");

		internal static clojure.lang.Keyword OnStartKey = clojure.lang.Keyword.intern(null, "on-start");

		internal static clojure.lang.Keyword FieldAttrIdKey = clojure.lang.Keyword.intern("field", "id");

		internal static clojure.lang.Var FirstVar = RT.var("clojure.core", "first");

		internal static clojure.lang.Var MergeVar = RT.var("clojure.core", "merge");

		internal static clojure.lang.Var NotVar = RT.var("clojure.core", "not");

		internal static clojure.lang.Var LastVar = RT.var("clojure.core", "last");

		internal static clojure.lang.Var AssocVar = RT.var("clojure.core", "assoc");

		internal static clojure.lang.Var SeqVar = RT.var("clojure.core", "seq");

		internal static clojure.lang.Var FilterVar = RT.var("clojure.core", "filter");

		internal static clojure.lang.Var EqualsVar = RT.var("clojure.core", "=");

		internal static clojure.lang.Var GetInVar = RT.var("clojure.core", "get-in");

		internal static clojure.lang.Var IsSeqVar = RT.var("clojure.core", "seq?");

		internal static clojure.lang.Var MapIndexedVar = RT.var("clojure.core", "map-indexed");

		public override object invoke(object ctx, object replay)
		{
			// Every error path returns a text hyperlink built by this function. The metadata
			// attached here does not change what the function does.
			clojure.lang.IObj err = (clojure.lang.IObj)(new HyperlinkBuilder()).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( LineKey, 9, ColumnKey, 14, SourceSpanKey, (clojure.lang.APersistentMap)RT.mapUniqueKeys( StartLineKey, 9, StartColumnKey, 14, EndLineKey, 11, EndColumnKey, 50 )));
			// Looks up the replay that is currently being performed, if there is one, under
			// [:perform :perform-id/game-replay].
			object runningReplay = GameReplayPerformIdKey.invoke(PerformKey.invoke(ctx));
			// This is true only when a replay perform exists and its :stop-at is nil or missing.
			// Otherwise it keeps the falsy lookup result or becomes false.
			object replayActive = (runningReplay is bool ? (bool)runningReplay : runningReplay != null) ? (clojure.lang.Util.identical(StopAtKey.invoke(runningReplay), null) ? (object)Magic.Constants.True : (object)Magic.Constants.False) : runningReplay;
			string busyMessage;
			// An unfinished replay takes precedence: the live-game message is chosen only when no
			// replay is running and :design/real-time-game-id is truthy.
			if (!(replayActive is bool ? (bool)replayActive : replayActive != null))
			{
				object realTimeGameId = RealTimeGameIdKey.invoke(ctx);
				busyMessage = (realTimeGameId is bool ? (bool)realTimeGameId : realTimeGameId != null) ? "正在对局，请稍后再回放" : null;
			}
			else
			{
				busyMessage = "正在回放牌局，请稍后再试";
			}
			object msg = busyMessage;
			object result;
			// A nil message means nothing is busy, so the replay can be built.
			if (!(msg is bool ? (bool)msg : msg != null))
			{
				// The context's :f-get-decoder function is called with the format keyword and
				// returns a decoder, which is then applied to the replay's :logs.
				object logs = ((clojure.lang.IFn)GetDecoderKey.invoke(ctx)).invoke(RecordCompressedClojureKey);
				object parsed_logs = ((clojure.lang.IFn)logs).invoke(LogsKey.invoke(replay));
				// Takes the first queue-succ event in the decoded logs, or nil if there is none.
				object events = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new IsQueueSuccEvent(), parsed_logs));
				object eventsIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(events);
				// Map destructuring: a seq event is read as alternating keys and values and turned
				// into a hash map, while a map or nil is used as it is.
				object eventMap = (eventsIsSeq is bool ? (bool)eventsIsSeq : eventsIsSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)events)) : events;
				object fieldValue = clojure.lang.RT.get(eventMap, FieldKey);
				object usersValue = clojure.lang.RT.get(eventMap, UsersKey);
				// Both :field and :users must be truthy to proceed. With no queue-succ event, both
				// lookups are nil and the error branch runs.
				object dataValid = (fieldValue is bool ? (bool)fieldValue : fieldValue != null) ? usersValue : fieldValue;
				if (dataValid is bool ? (bool)dataValid : dataValid != null)
				{
					object field = fieldValue;
					object fieldIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(field);
					// The field value is destructured the same way as the event, so it may be
					// either a map or a key/value seq.
					object fieldMap = (fieldIsSeq is bool ? (bool)fieldIsSeq : fieldIsSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)field)) : field;
					object fieldId = clojure.lang.RT.get(fieldMap, FieldAttrIdKey);
					object gameType = clojure.lang.RT.get(fieldMap, FieldAttrGameTypeKey);
					object fieldName = clojure.lang.RT.get(fieldMap, FieldAttrNameKey);
					// Only the last money-change event is used for every user's end balance. If
					// there is none, every user keeps only :start-balance.
					object lastMoneyChange = ((clojure.lang.IFn)LastVar.getRawRoot()).invoke(((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new IsGameMoneyChangeEvent(), parsed_logs));
					clojure.lang.IFn mapIndexed = (clojure.lang.IFn)MapIndexedVar.getRawRoot();
					BalanceChangeEntry balanceEntry = new BalanceChangeEntry();
					balanceEntry.LastMoneyChangeEvent = lastMoneyChange;
					// map-indexed calls balanceEntry with (index, user) for each element of
					// :users, and does so lazily, when the resulting seq is consumed.
					object users = mapIndexed.invoke(balanceEntry.withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( LineKey, 26, ColumnKey, 37, SourceSpanKey, (clojure.lang.APersistentMap)RT.mapUniqueKeys( StartLineKey, 26, StartColumnKey, 37, EndLineKey, 30, EndColumnKey, 76 ))), usersValue);
					// The replay map is kept, with a :record holding the decoded logs, the
					// original field value and the users with their balances added.
					object replay_record = ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(replay, RecordKey, (clojure.lang.APersistentMap)RT.mapUniqueKeys( LogsKey, parsed_logs, FieldKey, fieldValue, UsersKey, users ));
					// The db-tx holds one [:db/assoc :running-replay record] step. The game
					// hyperlink carries the field's id, game type and name (stored under
					// :server/name), marks the game as coming from a replay, and waits for the
					// game-joined-and-scene-ready event.
					result = (clojure.lang.APersistentMap)RT.mapUniqueKeys( DbTxKey, (clojure.lang.APersistentVector)RT.vector( (clojure.lang.APersistentVector)RT.vector( DbAssocKey, RunningReplayKey, replay_record ) ), HyperlinkKey, (clojure.lang.APersistentMap)RT.mapUniqueKeys( HyperlinkTypeKey, HyperlinkTypeGameKey, FieldIdKey, fieldId, GameTypeKey, gameType, ServerNameKey, fieldName, FieldKey, fieldValue, FromGameReplayKey, Magic.Constants.True, OnMatchKey, (clojure.lang.APersistentMap)RT.mapUniqueKeys( HyperlinkTypeKey, HyperlinkTypeEventsKey, EventsKey, (clojure.lang.APersistentVector)RT.vector( (clojure.lang.APersistentMap)RT.mapUniqueKeys( EventIdKey, GameJoinedAndSceneReadyKey ) ) ), OnStartKey, clojure.lang.PersistentArrayMap.EMPTY ));
				}
				else
				{
					// Reached when the queue-succ event is missing or lacks :field or :users.
					result = ((clojure.lang.IFn)err).invoke("牌局数据异常，无法回放");
				}
			}
			else
			{
				// msg is one of the two busy messages chosen above.
				result = ((clojure.lang.IFn)err).invoke(msg);
			}
			return result;
		}

		/// <summary>
		/// Only the two-argument call (ctx, replay) is supported.
		/// </summary>
		public override bool HasArity(int arity)
		{
			switch (arity)
			{
				case 2: return true;
			}
			return false;
		}
	}
}

namespace nornerio.integrated_client.design.game
{
	public static class game_replay_expr_0
	{
		public static void eval()
		{
			// RT.var interns the start-replay var in the namespace, creating the var if it does
			// not exist yet.
			clojure.lang.Var fn_start_replay = RT.var("nornerio.integrated-client.design.game.game-replay", "start-replay");
			// Every call through the var now reaches a single shared StartReplayFn instance.
			fn_start_replay.bindRoot(new StartReplayFn());
			// setMeta replaces all of the var's metadata, giving it the arglists [ctx replay] and
			// its source location.
			fn_start_replay.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {RT.vector( clojure.lang.Symbol.intern(null, "ctx"), clojure.lang.Symbol.intern(null, "replay") )}), clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 7, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 47, clojure.lang.Keyword.intern(null, "end-column"), 54 ), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 7, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj" ));
		}
	}
}

/// <summary>
/// A function for map: it associates a :start-cond of type :cond-type/after-game-time, holding the
/// captured game time, onto one timeline entry, replacing any :start-cond the entry already had.
/// </summary>
public class AfterGameTimeCond : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword CondTypeKey = clojure.lang.Keyword.intern(null, "cond-type");

	internal static clojure.lang.Keyword AfterGameTimeCondKey = clojure.lang.Keyword.intern("cond-type", "after-game-time");

	internal static clojure.lang.Keyword StartCondKey = clojure.lang.Keyword.intern(null, "start-cond");

	internal static clojure.lang.Keyword GameTimeKey = clojure.lang.Keyword.intern(null, "game-time");

	internal static clojure.lang.Var AssocVar = RT.var("clojure.core", "assoc");

	/// <summary>
	/// Must be set before the first invoke. WithTimeStartCond sets it right after construction.
	/// </summary>
	internal object GameTimeValue;

	public override object invoke(object effect)
	{
		return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(effect, StartCondKey, (clojure.lang.APersistentMap)RT.mapUniqueKeys( CondTypeKey, AfterGameTimeCondKey, GameTimeKey, this.GameTimeValue ));
	}

	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 1: return true;
		}
		return false;
	}
}

/// <summary>
/// Gives each entry of an effect's :perform-timeline a start condition that waits until the given
/// game time.
/// </summary>
public class WithTimeStartCond : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword CondTypeKey = clojure.lang.Keyword.intern(null, "cond-type");

	internal static clojure.lang.Keyword PerformTimelineKey = clojure.lang.Keyword.intern(null, "perform-timeline");

	internal static clojure.lang.Keyword AfterGameTimeCondKey = clojure.lang.Keyword.intern("cond-type", "after-game-time");

	internal static clojure.lang.Keyword StartCondKey = clojure.lang.Keyword.intern(null, "start-cond");

	internal static clojure.lang.Keyword GameTimeKey = clojure.lang.Keyword.intern(null, "game-time");

	internal static clojure.lang.Var UpdateVar = RT.var("clojure.core", "update");

	internal static clojure.lang.Var PartialVar = RT.var("clojure.core", "partial");

	internal static clojure.lang.Var AssocVar = RT.var("clojure.core", "assoc");

	internal static clojure.lang.Var MapVar = RT.var("clojure.core", "map");

	public override object invoke(object effect, object game_time)
	{
		object result;
		// A nil or false game time leaves the effect unchanged.
		if (!(game_time is bool ? (bool)game_time : game_time != null))
		{
			result = effect;
		}
		else
		{
			clojure.lang.IFn update = (clojure.lang.IFn)UpdateVar.getRawRoot();
			clojure.lang.IFn partial = (clojure.lang.IFn)PartialVar.getRawRoot();
			object map = MapVar.getRawRoot();
			AfterGameTimeCond setStartCond = new AfterGameTimeCond();
			setStartCond.GameTimeValue = game_time;
			// For example, {:perform-timeline [{:a 1}]} with game time 5 becomes a lazy seq ({:a
			// 1, :start-cond {:cond-type :cond-type/after-game-time, :game-time 5}}). A missing
			// :perform-timeline becomes an empty seq.
			result = update.invoke(effect, PerformTimelineKey, partial.invoke(map, setStartCond));
		}
		return result;
	}

	/// <summary>
	/// Only the two-argument call (effect, game-time) is supported.
	/// </summary>
	public override bool HasArity(int arity)
	{
		switch (arity)
		{
			case 2: return true;
		}
		return false;
	}
}

namespace nornerio.integrated_client.design.game
{
	public static class game_replay_expr_1
	{
		public static void eval()
		{
			// Interns the with-time-start-cond var in the replay namespace, creating it if needed.
			clojure.lang.Var fn_with_time_start_cond = RT.var("nornerio.integrated-client.design.game.game-replay", "with-time-start-cond");
			fn_with_time_start_cond.bindRoot(new WithTimeStartCond());
			// The metadata marks the var :private and gives it the arglists [effect game-time].
			fn_with_time_start_cond.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {RT.vector( clojure.lang.Symbol.intern(null, "effect"), clojure.lang.Symbol.intern(null, "game-time") )}), clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 49, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 55, clojure.lang.Keyword.intern(null, "end-column"), 75 ), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 49, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj" ));
		}
	}
}
