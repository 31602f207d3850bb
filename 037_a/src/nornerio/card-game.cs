/*
 * Implements game-state merging and game-event handling on top of Clojure runtime vars. Reducing
 * functions fold parts of a delta into a game map, and the eval classes install those functions.
 * The old+delta->new multimethod is called with an update type, the current value and a delta. Its
 * :op-id/game-latest and :op-id/advance-game methods split a delta into [delta update-type] pairs
 * and reduce over them. Each pair updates the store key chosen by update-type->store-key through a
 * nested call of the same multimethod, and the ::game-latest-managed method folds a managed map in
 * entry by entry under one shared timestamp.
 */
using System.Collections;
using clojure.lang;

#pragma warning disable 109

/// <summary>
/// Reducing step that folds a managed map into the game state. entry is a map entry or a
/// two-element [key managed] pair. The result is m with the value at key replaced by
/// update-with-timestamp, applied to the old value and {:managed? managed :timestamp timestamp}.
/// With timestamp 10 and entry [:a true], m's :a becomes (update-with-timestamp (get m :a)
/// {:managed? true :timestamp 10}).
/// </summary>
public class ManagedStateUpdater : clojure.lang.AFunction {
	/// <summary>
	/// The timestamp shared by every entry of one fold. It must be set before the first invoke, or
	/// each update carries a nil :timestamp; GameLatestManagedMerge sets it right after
	/// construction.
	/// </summary>
	internal object timestamp;

	internal static clojure.lang.Keyword ManagedKey = clojure.lang.Keyword.intern((string)null, "managed?");
	internal static clojure.lang.Keyword TimestampKey = clojure.lang.Keyword.intern((string)null, "timestamp");
	internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
	internal static clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");
	internal static clojure.lang.Var UpdateWithTimestampVar = clojure.lang.RT.var("nornerio.card-game", "update-with-timestamp");

	public override object invoke(object m, object entry) {
		// nth is given a nil default, so an entry shorter than two items yields nil for the key or
		// the flag instead of throwing.
		object key = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
		object managed = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
		return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(m, key, UpdateWithTimestampVar.getRawRoot(), (APersistentMap) clojure.lang.RT.mapUniqueKeys(ManagedKey, managed, TimestampKey, timestamp));
	}

	/// <summary>
	/// Reports only the two-argument form, which matches reduce's (accumulator, item) calls.
	/// </summary>
	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

}

/// <summary>
/// old+delta-&gt;new method for :nornerio.card-game/game-latest-managed. The delta is a
/// [managed-map timestamp] pair. Each entry of the map is merged into old, all with one timestamp;
/// an empty or nil map returns old unchanged.
/// </summary>
public class GameLatestManagedMerge : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
	internal static clojure.lang.Keyword SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
	internal static clojure.lang.Keyword EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
	internal static clojure.lang.Keyword ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
	internal static clojure.lang.Keyword ManagedKey = clojure.lang.Keyword.intern((string)null, "managed?");
	internal static clojure.lang.Keyword LineKey = clojure.lang.Keyword.intern((string)null, "line");
	internal static clojure.lang.Keyword EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
	internal static clojure.lang.Keyword StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
	internal static clojure.lang.Keyword TimestampKey = clojure.lang.Keyword.intern((string)null, "timestamp");
	internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
	internal static clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");
	internal static clojure.lang.Var ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
	internal static clojure.lang.Var UpdateWithTimestampVar = clojure.lang.RT.var("nornerio.card-game", "update-with-timestamp");

	/// <summary>
	/// The delta pair is split by position, so a one-element delta gives a nil timestamp and every
	/// entry is stamped with nil.
	/// </summary>
	public override object invoke(object f, object old, object delta) {
		object managedMap = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(delta, 0L, null);
		object timestamp = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(delta, 1L, null);
		clojure.lang.IFn reduce = (clojure.lang.IFn)ReduceVar.getRawRoot();
		// A fresh updater is built on each call, so separate merges never share the timestamp
		// field.
		ManagedStateUpdater updater = new ManagedStateUpdater();
		updater.timestamp = timestamp;
		// The attached metadata only records source position. reduce starts from old and visits
		// the entries of managedMap in that map's iteration order.
		return reduce.invoke(((IObj)updater).withMeta((IPersistentMap) clojure.lang.RT.mapUniqueKeys(LineKey, 162, ColumnKey, 12, SourceSpanKey, (APersistentMap) clojure.lang.RT.mapUniqueKeys(StartLineKey, 162, StartColumnKey, 12, EndLineKey, 163, EndColumnKey, 96))), old, managedMap);
	}

	/// <summary>
	/// Three arguments: the dispatch value, the old value and the delta, which is the shape every
	/// old+delta-&gt;new method here receives.
	/// </summary>
	public override bool HasArity(int n) {
		if (n != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio {
public static class card_game_expr_24 {
	/// <summary>
	/// Adds GameLatestManagedMerge as the old+delta-&gt;new method for
	/// :nornerio.card-game/game-latest-managed. The var root must already be a MultiFn or the cast
	/// throws, and a later addMethod with the same keyword replaces this method.
	/// </summary>
	public static void eval() {
		((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(clojure.lang.Keyword.intern("nornerio.card-game", "game-latest-managed"), (clojure.lang.IFn)new GameLatestManagedMerge());
	}
}
}

/// <summary>
/// One-argument function handed to update. It calls old+delta-&gt;new with the stored Old as the
/// dispatch argument, the current value at the store key, and the stored Delta.
/// </summary>
public class DeltaApplier : clojure.lang.AFunction {
	/// <summary>
	/// Holds the update type chosen by UpdateStoreKeyFn, not a previous value; it goes first so the
	/// multimethod dispatches on it.
	/// </summary>
	internal object Old;
	internal object Delta;

	internal static clojure.lang.Var DeltaToNewVar = clojure.lang.RT.var("nornerio.card-game", "old+delta->new");

	/// <summary>
	/// update supplies current, which is nil when the store key is absent, so each dispatched
	/// method has to accept a nil old value.
	/// </summary>
	public override object invoke(object current) {
		return ((clojure.lang.IFn)DeltaToNewVar.getRawRoot()).invoke(Old, current, Delta);
	}

	public override bool HasArity(int n) {
		if (n != 1) {
			return false;
		}
		return true;
	}

}

/// <summary>
/// Reducing step used by GameLatestMerge, where entry is [delta update-type].
/// update-type-&gt;store-key picks which key of g changes, and the value there is replaced through
/// a DeltaApplier, so one step equals (update g (update-type-&gt;store-key t) #(old+delta-&gt;new t
/// % delta)).
/// </summary>
public class UpdateStoreKeyFn : clojure.lang.AFunction {
	internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
	internal static clojure.lang.Var DeltaToNewVar = clojure.lang.RT.var("nornerio.card-game", "old+delta->new");
	internal static clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");
	internal static clojure.lang.Var UpdateTypeToStoreKeyVar = clojure.lang.RT.var("nornerio.card-game", "update-type->store-key");

	public override object invoke(object g, object entry) {
		object delta = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
		object updateType = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
		// A new DeltaApplier per entry binds that entry's own delta and type, so steps never see
		// each other's data.
		return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(g, ((clojure.lang.IFn)UpdateTypeToStoreKeyVar.getRawRoot()).invoke(updateType), new DeltaApplier { Delta = delta, Old = updateType });
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

}

/// <summary>
/// old+delta-&gt;new method for :op-id/game-latest. It pulls :ready, :managed, :latest-op,
/// :countdown and :timestamp from the delta and applies them to g as four sub-deltas, each
/// dispatched again on its own update type.
/// </summary>
public class GameLatestMerge : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
	internal static clojure.lang.Keyword SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
	internal static clojure.lang.Keyword ReadyKey = clojure.lang.Keyword.intern((string)null, "ready");
	internal static clojure.lang.Keyword OperationKey = clojure.lang.Keyword.intern((string)null, "operation");
	internal static clojure.lang.Keyword EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
	internal static clojure.lang.Keyword GameLatestManagedKey = clojure.lang.Keyword.intern("nornerio.card-game", "game-latest-managed");
	internal static clojure.lang.Keyword GameLatestReadyKey = clojure.lang.Keyword.intern("nornerio.card-game", "game-latest-ready");
	internal static clojure.lang.Keyword ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
	internal static clojure.lang.Keyword LineKey = clojure.lang.Keyword.intern((string)null, "line");
	internal static clojure.lang.Keyword CountdownKey = clojure.lang.Keyword.intern((string)null, "countdown");
	internal static clojure.lang.Keyword GameOperationKey = clojure.lang.Keyword.intern((string)null, "game-operation");
	internal static clojure.lang.Keyword EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
	internal static clojure.lang.Keyword LatestOpKey = clojure.lang.Keyword.intern((string)null, "latest-op");
	internal static clojure.lang.Keyword StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
	internal static clojure.lang.Keyword ManagedKey = clojure.lang.Keyword.intern((string)null, "managed");
	internal static clojure.lang.Keyword TimestampKey = clojure.lang.Keyword.intern((string)null, "timestamp");
	internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
	internal static clojure.lang.Var DeltaToNewVar = clojure.lang.RT.var("nornerio.card-game", "old+delta->new");
	internal static clojure.lang.Var IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");
	internal static clojure.lang.Var ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
	internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
	internal static clojure.lang.Var UpdateTypeToStoreKeyVar = clojure.lang.RT.var("nornerio.card-game", "update-type->store-key");

	/// <summary>
	/// g is the current state, and the result is g after all four steps have run.
	/// </summary>
	public override object invoke(object f, object g, object delta) {
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(delta);
		// A seq delta, given as alternating keys and values, is turned into a hash map. Any other
		// delta, such as a map, is read directly by RT.get, and a nil delta makes every field nil.
		object fields = (isSeq is bool ? (bool)isSeq : isSeq != null)?((APersistentMap) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)delta))):(delta);
		object ready = clojure.lang.RT.get(fields, ReadyKey);
		object managed = clojure.lang.RT.get(fields, ManagedKey);
		object latestOp = clojure.lang.RT.get(fields, LatestOpKey);
		object countdown = clojure.lang.RT.get(fields, CountdownKey);
		// The ready and managed sub-deltas share this one timestamp and each receives a [value
		// timestamp] pair.
		object timestamp = clojure.lang.RT.get(fields, TimestampKey);
		// Steps run in this order: [ready ts] under ::game-latest-ready, [managed ts] under
		// ::game-latest-managed, {:operation latest-op} under :game-operation, then countdown
		// under :countdown. For {:managed {:a true} :countdown 3 :timestamp 10}, the second step
		// reaches GameLatestManagedMerge with [{:a true} 10], and the last step calls
		// old+delta->new with :countdown, the old value and 3. Absent fields still produce steps,
		// with nil parts.
		return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(((IObj)new UpdateStoreKeyFn()).withMeta((IPersistentMap) clojure.lang.RT.mapUniqueKeys(LineKey, 168, ColumnKey, 12, SourceSpanKey, (APersistentMap) clojure.lang.RT.mapUniqueKeys(StartLineKey, 168, StartColumnKey, 12, EndLineKey, 170, EndColumnKey, 65))), g, (APersistentVector) clojure.lang.RT.vector((APersistentVector) clojure.lang.RT.vector((APersistentVector) clojure.lang.RT.vector(ready, timestamp), GameLatestReadyKey), (APersistentVector) clojure.lang.RT.vector((APersistentVector) clojure.lang.RT.vector(managed, timestamp), GameLatestManagedKey), (APersistentVector) clojure.lang.RT.vector((APersistentMap) clojure.lang.RT.mapUniqueKeys(OperationKey, latestOp), GameOperationKey), (APersistentVector) clojure.lang.RT.vector(countdown, CountdownKey)));
	}

	public override bool HasArity(int n) {
		if (n != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio {
public static class card_game_expr_25 {
	public static void eval() {
		((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(clojure.lang.Keyword.intern("op-id", "game-latest"), (clojure.lang.IFn)new GameLatestMerge());
	}
}
}

/// <summary>
/// Same call shape as DeltaApplier: old+delta-&gt;new with Old as the dispatch value, the current
/// value from update, and Delta.
/// </summary>
public class DeltaClosure : clojure.lang.AFunction {
	internal object Old;
	internal object Delta;

	internal static clojure.lang.Var DeltaToNewVar = clojure.lang.RT.var("nornerio.card-game", "old+delta->new");

	public override object invoke(object current) {
		return ((clojure.lang.IFn)DeltaToNewVar.getRawRoot()).invoke(Old, current, Delta);
	}

	public override bool HasArity(int n) {
		if (n != 1) {
			return false;
		}
		return true;
	}

}

/// <summary>
/// Reducing step for AdvanceGameMerge. It behaves like UpdateStoreKeyFn but builds DeltaClosure
/// instances.
/// </summary>
public class UpdateStoreKeyByDeltaFn : clojure.lang.AFunction {
	internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
	internal static clojure.lang.Var DeltaToNewVar = clojure.lang.RT.var("nornerio.card-game", "old+delta->new");
	internal static clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");
	internal static clojure.lang.Var UpdateTypeToStoreKeyVar = clojure.lang.RT.var("nornerio.card-game", "update-type->store-key");

	public override object invoke(object g, object entry) {
		object delta = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
		object updateType = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
		return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(g, ((clojure.lang.IFn)UpdateTypeToStoreKeyVar.getRawRoot()).invoke(updateType), new DeltaClosure { Delta = delta, Old = updateType });
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

}

/// <summary>
/// old+delta-&gt;new method for :op-id/advance-game. It applies only the :game-operation and
/// :countdown steps, in that order, so the ready and managed store keys are not touched.
/// </summary>
public class AdvanceGameMerge : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
	internal static clojure.lang.Keyword SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
	internal static clojure.lang.Keyword OperationKey = clojure.lang.Keyword.intern((string)null, "operation");
	internal static clojure.lang.Keyword EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
	internal static clojure.lang.Keyword ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
	internal static clojure.lang.Keyword LineKey = clojure.lang.Keyword.intern((string)null, "line");
	internal static clojure.lang.Keyword CountdownKey = clojure.lang.Keyword.intern((string)null, "countdown");
	internal static clojure.lang.Keyword GameOperationKey = clojure.lang.Keyword.intern((string)null, "game-operation");
	internal static clojure.lang.Keyword EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
	internal static clojure.lang.Keyword StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
	internal static clojure.lang.Var NthVar = clojure.lang.RT.var("clojure.core", "nth");
	internal static clojure.lang.Var DeltaToNewVar = clojure.lang.RT.var("nornerio.card-game", "old+delta->new");
	internal static clojure.lang.Var IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var UpdateVar = clojure.lang.RT.var("clojure.core", "update");
	internal static clojure.lang.Var ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
	internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
	internal static clojure.lang.Var UpdateTypeToStoreKeyVar = clojure.lang.RT.var("nornerio.card-game", "update-type->store-key");

	public override object invoke(object f, object g, object delta) {
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(delta);
		// Turns a seq delta into a map in the same way GameLatestMerge does.
		object fields = (isSeq is bool ? (bool)isSeq : isSeq != null)?((APersistentMap) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)delta))):(delta);
		object operation = clojure.lang.RT.get(fields, OperationKey);
		object countdown = clojure.lang.RT.get(fields, CountdownKey);
		// For {:operation op :countdown 2}, g is updated first through old+delta->new with
		// :game-operation and {:operation op}, then with :countdown and 2. A missing :operation
		// still yields the sub-delta {:operation nil}.
		return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(((IObj)new UpdateStoreKeyByDeltaFn()).withMeta((IPersistentMap) clojure.lang.RT.mapUniqueKeys(LineKey, 179, ColumnKey, 12, SourceSpanKey, (APersistentMap) clojure.lang.RT.mapUniqueKeys(StartLineKey, 179, StartColumnKey, 12, EndLineKey, 181, EndColumnKey, 65))), g, (APersistentVector) clojure.lang.RT.vector((APersistentVector) clojure.lang.RT.vector((APersistentMap) clojure.lang.RT.mapUniqueKeys(OperationKey, operation), GameOperationKey), (APersistentVector) clojure.lang.RT.vector(countdown, CountdownKey)));
	}

	public override bool HasArity(int n) {
		if (n != 3) {
			return false;
		}
		return true;
	}

}

namespace nornerio {
public static class card_game_expr_26 {
	/// <summary>
	/// Registers AdvanceGameMerge under :op-id/advance-game, the same keyword AdvanceGameHandler
	/// writes as :op-id in its request.
	/// </summary>
	public static void eval() {
		((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(clojure.lang.Keyword.intern("op-id", "advance-game"), (clojure.lang.IFn)new AdvanceGameMerge());
	}
}
}

/// <summary>
/// Handler for synced game events. It reads :sync-data from the event, then :game-id and
/// :event/type from that data, and returns whatever update-effect gives for ctx, the event type,
/// the game id and the data.
/// </summary>
public class GameEventsHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword GameIdKey = clojure.lang.Keyword.intern((string)null, "game-id");
	internal static clojure.lang.Keyword EventTypeKey = clojure.lang.Keyword.intern("event", "type");
	internal static clojure.lang.Keyword SyncDataKey = clojure.lang.Keyword.intern((string)null, "sync-data");
	internal static clojure.lang.Var UpdateEffectVar = clojure.lang.RT.var("nornerio.card-game", "update-effect");
	internal static clojure.lang.Var IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");

	public override object invoke(object ctx, object syncEvent) {
		object isEventSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(syncEvent);
		// Both the event and its sync data may be seqs of alternating keys and values; each is
		// turned into a map only for reading fields.
		object eventFields = (isEventSeq is bool ? (bool)isEventSeq : isEventSeq != null)?((APersistentMap) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)syncEvent))):(syncEvent);
		object syncData = clojure.lang.RT.get(eventFields, SyncDataKey);
		object isDataSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(syncData);
		object dataFields = (isDataSeq is bool ? (bool)isDataSeq : isDataSeq != null)?((APersistentMap) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)syncData))):(syncData);
		object gameId = clojure.lang.RT.get(dataFields, GameIdKey);
		object eventType = clojure.lang.RT.get(dataFields, EventTypeKey);
		// The original syncData is passed on, so sync data given as a seq reaches update-effect
		// unconverted.
		return ((clojure.lang.IFn)UpdateEffectVar.getRawRoot()).invoke(ctx, eventType, gameId, syncData);
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

}

namespace nornerio {
public static class card_game_expr_27 {
	public static void eval() {
		clojure.lang.Var v = clojure.lang.RT.var("nornerio.card-game", "on-game-events");
		// Binds the handler as the root of on-game-events. The metadata records arglists and
		// source position and does not change behavior.
		v.bindRoot((clojure.lang.IFn)new GameEventsHandler());
		v.setMeta((IPersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((IList) new object[]{(APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "ctx"), (APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "keys"), (APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "sync-data")), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "sync-event")))}), clojure.lang.Keyword.intern((string)null, "source-span"), (APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), 188, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 191, clojure.lang.Keyword.intern((string)null, "end-column"), 49), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 188, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
	}
}
}

/// <summary>
/// Builds the advance-game request. The context supplies lookup functions under
/// :card-game/f-game-by-id and :card-game/f-game-start-info, and the event supplies :game-id, :sn
/// and :move.
/// </summary>
public class AdvanceGameHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword GameIdKey = clojure.lang.Keyword.intern((string)null, "game-id");
	internal static clojure.lang.Keyword AdvanceGameOpKey = clojure.lang.Keyword.intern("op-id", "advance-game");
	internal static clojure.lang.Keyword MoveKey = clojure.lang.Keyword.intern((string)null, "move");
	internal static clojure.lang.Keyword ServerUrlKey = clojure.lang.Keyword.intern((string)null, "server-url");
	internal static clojure.lang.Keyword GameStartInfoLookupKey = clojure.lang.Keyword.intern("card-game", "f-game-start-info");
	internal static clojure.lang.Keyword GameByIdLookupKey = clojure.lang.Keyword.intern("card-game", "f-game-by-id");
	internal static clojure.lang.Keyword DataSyncKey = clojure.lang.Keyword.intern((string)null, "data-sync");
	internal static clojure.lang.Keyword SnKey = clojure.lang.Keyword.intern((string)null, "sn");
	internal static clojure.lang.Keyword OpIdKey = clojure.lang.Keyword.intern((string)null, "op-id");
	internal static clojure.lang.Var IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");
	internal static clojure.lang.Var MergeVar = clojure.lang.RT.var("clojure.core", "merge");

	/// <summary>
	/// Returns {:data-sync [request]}, a one-element vector; nothing is sent from here.
	/// </summary>
	public APersistentMap invokeTyped(object context, object gameEvent) {
		object isContextSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(context);
		object contextFields = (isContextSeq is bool ? (bool)isContextSeq : isContextSeq != null)?((APersistentMap) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)context))):(context);
		object gameById = clojure.lang.RT.get(contextFields, GameByIdLookupKey);
		object gameStartInfo = clojure.lang.RT.get(contextFields, GameStartInfoLookupKey);
		object isEventSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(gameEvent);
		object eventFields = (isEventSeq is bool ? (bool)isEventSeq : isEventSeq != null)?((APersistentMap) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)gameEvent))):(gameEvent);
		object gameId = clojure.lang.RT.get(eventFields, GameIdKey);
		object sn = clojure.lang.RT.get(eventFields, SnKey);
		object move = clojure.lang.RT.get(eventFields, MoveKey);
		// gameById is called with the event's game id, and gameStartInfo is then called with that
		// game and :server-url. If the context lacks either function, the invoke on null throws a
		// NullReferenceException.
		object game = ((clojure.lang.IFn)gameById).invoke(gameId);
		// merge lets later maps win, so the fixed :op-id, :server-url, :game-id and :sn override
		// the event's fields, and keys in move override both. A nil move leaves the result
		// unchanged. For the event {:game-id 7 :sn 3 :move {:card 5}}, the request is the event
		// plus :op-id :op-id/advance-game, the looked-up :server-url, and :card 5.
		object request = ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(eventFields, (APersistentMap) clojure.lang.RT.mapUniqueKeys(OpIdKey, AdvanceGameOpKey, ServerUrlKey, ((clojure.lang.IFn)gameStartInfo).invoke(game, ServerUrlKey), GameIdKey, gameId, SnKey, sn), move);
		return (APersistentMap) clojure.lang.RT.mapUniqueKeys(DataSyncKey, (APersistentVector) clojure.lang.RT.vector(request));
	}

	/// <summary>
	/// Untyped entry point required by IFn; it delegates to invokeTyped without change.
	/// </summary>
	public override object invoke(object context, object gameEvent) {
		return invokeTyped(context, gameEvent);
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

}

namespace nornerio {
public static class card_game_expr_28 {
	public static void eval() {
		clojure.lang.Var v = clojure.lang.RT.var("nornerio.card-game", "advance-game");
		// Binds the root of advance-game to the handler; the arglists metadata only documents the
		// destructuring shape.
		v.bindRoot((clojure.lang.IFn)new AdvanceGameHandler());
		v.setMeta((IPersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((IList) new object[]{(APersistentVector) clojure.lang.RT.vector((APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern("card-game", "keys"), (APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "f-game-by-id"), clojure.lang.Symbol.intern((string)null, "f-game-start-info")), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "context")), (APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "keys"), (APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "game-id"), clojure.lang.Symbol.intern((string)null, "sn"), clojure.lang.Symbol.intern((string)null, "move")), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "event")))}), clojure.lang.Keyword.intern((string)null, "source-span"), (APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), 195, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 205, clojure.lang.Keyword.intern((string)null, "end-column"), 24), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 195, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
	}
}
}

/// <summary>
/// Effect handler for advance-game results. It takes the :advance value from the sync data and the
/// :game-id of :from-effect, then returns update-game-effect's result for ctx, :op-id/advance-game,
/// that id and that value.
/// </summary>
public class AdvanceGameEffectHandler : clojure.lang.AFunction {
	internal static clojure.lang.Keyword GameIdKey = clojure.lang.Keyword.intern((string)null, "game-id");
	internal static clojure.lang.Keyword AdvanceKey = clojure.lang.Keyword.intern((string)null, "advance");
	internal static clojure.lang.Keyword SyncDataKey = clojure.lang.Keyword.intern((string)null, "sync-data");
	internal static clojure.lang.Keyword AdvanceGameOpKey = clojure.lang.Keyword.intern("op-id", "advance-game");
	internal static clojure.lang.Keyword FromEffectKey = clojure.lang.Keyword.intern((string)null, "from-effect");
	internal static clojure.lang.Var UpdateGameEffectVar = clojure.lang.RT.var("nornerio.card-game", "update-game-effect");
	internal static clojure.lang.Var IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
	internal static clojure.lang.Var GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
	internal static clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");

	public override object invoke(object ctx, object effectEvent) {
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(effectEvent);
		object fields = (isSeq is bool ? (bool)isSeq : isSeq != null)?((APersistentMap) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)effectEvent))):(effectEvent);
		// Unlike the event itself, syncData and fromEffect are used as they arrive, with no
		// seq-to-map conversion.
		object syncData = clojure.lang.RT.get(fields, SyncDataKey);
		object fromEffect = clojure.lang.RT.get(fields, FromEffectKey);
		// The first step of the path is the symbol &? used as a literal key, followed by :advance.
		// get-in yields nil if either step is missing or syncData is nil.
		object advance = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(syncData, (APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "&?"), AdvanceKey));
		// Calling the keyword as a function gives nil when fromEffect is nil or has no :game-id.
		object gameId = ((clojure.lang.IFn)GameIdKey).invoke(fromEffect);
		return ((clojure.lang.IFn)UpdateGameEffectVar.getRawRoot()).invoke(ctx, AdvanceGameOpKey, gameId, advance);
	}

	public override bool HasArity(int n) {
		if (n != 2) {
			return false;
		}
		return true;
	}

}

namespace nornerio {
public static class card_game_expr_29 {
	public static void eval() {
		clojure.lang.Var v = clojure.lang.RT.var("nornerio.card-game", "on-advance-game");
		// Binds the root of on-advance-game to the handler, together with arglists and
		// source-position metadata.
		v.bindRoot((clojure.lang.IFn)new AdvanceGameEffectHandler());
		v.setMeta((IPersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((IList) new object[]{(APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "ctx"), (APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "keys"), (APersistentVector) clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "sync-data"), clojure.lang.Symbol.intern((string)null, "from-effect"))))}), clojure.lang.Keyword.intern((string)null, "source-span"), (APersistentMap) clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), 207, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 211, clojure.lang.Keyword.intern((string)null, "end-column"), 64), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 207, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
	}
}
}
