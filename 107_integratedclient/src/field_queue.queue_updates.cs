/*
 * Builds the effect map for changes to the field queue's on-going or ready-to-fire id lists, and
 * records when each queued id was started. StrategyQueueRunner reads the current lists from a db
 * map and asks update-queue-ids for the new list, which UpdateQueueIdsFunction computes under a
 * replace, insert or remove mode. It then compares the result with the stored lists and builds
 * db-tx and store entries only for values that differ. When a queue start is requested, it also
 * calls updated-field-history, which uses UpdatedFieldHistory with QueueTimeUpdateFunction as its
 * reducing step to stamp each id. Each collaborator is reached through its Var root at call time,
 * never through a direct reference.
 */
using clojure.lang;

/// <summary>
/// Two-argument function that takes a db map and the new queue ids and returns the legacy game
/// history with every id stamped, or nil when there are no ids.
/// </summary>
public class UpdatedFieldHistory : AFunction
{
	internal static Keyword QueuePriorityKey;
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword LastQueueTimeKey;
	internal static Keyword NowFnKey;
	internal static Keyword EndColumnKey;
	internal static Keyword LegacyGameHistoryKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	
	internal static Var NthVar;
	internal static Var IsSeqVar;
	internal static Var ReduceVar;
	internal static Var NotEmptyVar;
	internal static Var MapIndexedVar;
	internal static Var AssocVar;
	internal static Var VectorVar;
	internal static Var SeqVar;
	
	/// <summary>
	/// Interns the keywords and resolves the Vars once per type. Each call reads a Var's root
	/// through getRawRoot, so rebinding a root later changes what the call invokes.
	/// </summary>
	static UpdatedFieldHistory()
	{
		QueuePriorityKey = Keyword.intern((string)null, "queue-priority");
		StartLineKey = Keyword.intern((string)null, "start-line");
		SourceSpanKey = Keyword.intern((string)null, "source-span");
		LastQueueTimeKey = Keyword.intern((string)null, "last-queue-time");
		NowFnKey = Keyword.intern((string)null, "f-now");
		EndColumnKey = Keyword.intern((string)null, "end-column");
		LegacyGameHistoryKey = Keyword.intern("design", "legacy-game-history");
		ColumnKey = Keyword.intern((string)null, "column");
		LineKey = Keyword.intern((string)null, "line");
		EndLineKey = Keyword.intern((string)null, "end-line");
		StartColumnKey = Keyword.intern((string)null, "start-column");
		NthVar = RT.var("clojure.core", "nth");
		IsSeqVar = RT.var("clojure.core", "seq?");
		ReduceVar = RT.var("clojure.core", "reduce");
		NotEmptyVar = RT.var("clojure.core", "not-empty");
		MapIndexedVar = RT.var("clojure.core", "map-indexed");
		AssocVar = RT.var("clojure.core", "assoc");
		VectorVar = RT.var("clojure.core", "vector");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	public UpdatedFieldHistory()
	{
	}
	
	public override object invoke(object db, object newIds)
	{
		// A seq db, as keyword-style arguments would give, is turned into a hash map so that the
		// keyword lookups below work on it.
		object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(db);
		object dbMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke(db)) : db;
		object history = RT.get(dbMap, (object) LegacyGameHistoryKey);
		object nowFn = RT.get(dbMap, (object) NowFnKey);
		// not-empty turns both nil and an empty collection into nil, so the two cases take the
		// same branch.
		object ids = ((IFn)NotEmptyVar.getRawRoot()).invoke(newIds);
		object result;
		// With no ids the result is nil, and the clock function is never called.
		if (!(ids is bool ? (bool) ids : ids != null))
		{
			result = null;
		}
		else
		{
			// The clock is read once and shared by every id, so all entries from one call carry
			// the same queue time. The db must hold a clock function here, because a missing one
			// makes this call fail.
			object now = ((IFn)nowFn).invoke();
			IFn reduce = (IFn)ReduceVar.getRawRoot();
			QueueTimeUpdateFunction updateTime = new QueueTimeUpdateFunction();
			updateTime.time = now;
			// Folds [index id] pairs from map-indexed into the history. For ids [a b] at time t, a
			// gets {:last-queue-time t :queue-priority 0} and b gets priority 1. If history is
			// nil, assoc starts a new map. A repeated id keeps the entry for its last index. The
			// position metadata on the step function does not change the fold.
			result = reduce.invoke(((IObj)updateTime).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]
			{
				LineKey,
				(object) 253,
				ColumnKey,
				(object) 21,
				SourceSpanKey,
				RT.mapUniqueKeys(new object[]
				{
					StartLineKey,
					(object) 253,
					StartColumnKey,
					(object) 21,
					EndLineKey,
					(object) 255,
					EndColumnKey,
					(object) 58
				})
			})), history, ((IFn)MapIndexedVar.getRawRoot()).invoke(VectorVar.getRawRoot(), ids));
		}
		return result;
	}
	
	/// <summary>
	/// Accepts only arity 2.
	/// </summary>
	public override bool HasArity(int h)
	{
		if ( ! (h != 2))
		{
			return true;
		}
		return false;
	}
}

/// <summary>
/// Reducing step of updated-field-history: stamps the id of an [index id] pair with the shared
/// queue time and its index as queue priority.
/// </summary>
public class QueueTimeUpdateFunction : AFunction
{
	internal static Keyword QueuePriorityKey = Keyword.intern((string)null, "queue-priority");
	internal static Keyword LastQueueTimeKey = Keyword.intern((string)null, "last-queue-time");
	internal static Var NthVar = RT.var("clojure.core", "nth");
	internal static Var AssocVar = RT.var("clojure.core", "assoc");
	/// <summary>
	/// Queue time that each step writes. It must be set before the reduction starts, and it is
	/// shared by all steps of one fold.
	/// </summary>
	internal object time;

	public override object invoke(object history, object indexedId)
	{
		// Unpacks the [index id] pair. A missing element reads as nil rather than throwing.
		object index = ((IFn)NthVar.getRawRoot()).invoke(indexedId, 0L, null);
		object id = ((IFn)NthVar.getRawRoot()).invoke(indexedId, 1L, null);
		// Replaces any earlier entry for the id with a fresh map, so fields already stored under
		// that id are not kept.
		return ((IFn)AssocVar.getRawRoot()).invoke(history, id, RT.mapUniqueKeys(new object[] { LastQueueTimeKey, time, QueuePriorityKey, index }));
	}

	public override bool HasArity(int h)
	{
		return h == 2;
	}
}

/// <summary>
/// Three-argument function that returns [true new-ids] for a recognised strategy mode and [false]
/// for any other mode.
/// </summary>
public class UpdateQueueIdsFunction : AFunction
{
	internal static Keyword ReplaceModeKey;
	internal static Keyword PriorityKey;
	internal static Keyword InsertModeKey;
	internal static Keyword RemoveModeKey;
	internal static Keyword IdKey;
	
	internal static Var SetVar;
	internal static Var SortByVar;
	internal static Var MapVar;
	internal static Var ReduceVar;
	internal static Var InsertIdVar;
	internal static Var RemoveVar;
	
	static UpdateQueueIdsFunction()
	{
		ReplaceModeKey = Keyword.intern("strategy-mode", "replace");
		PriorityKey = Keyword.intern("field", "priority");
		InsertModeKey = Keyword.intern("strategy-mode", "insert");
		RemoveModeKey = Keyword.intern("strategy-mode", "remove");
		IdKey = Keyword.intern("field", "id");
		SetVar = RT.var("clojure.core", "set");
		SortByVar = RT.var("clojure.core", "sort-by");
		MapVar = RT.var("clojure.core", "map");
		ReduceVar = RT.var("clojure.core", "reduce");
		InsertIdVar = RT.var("nornerio.integrated-client.design.field-queue", "insert-id");
		RemoveVar = RT.var("clojure.core", "remove");
	}
	
	public UpdateQueueIdsFunction()
	{
	}
	
	/// <summary>
	/// ids are maps that carry :field/id and :field/priority. Only the ids, not the maps, end up in
	/// the returned list.
	/// </summary>
	public override APersistentVector invokeTyped(object curIds, object strategyMode, object ids)
	{
		// Sorts by priority ascending, and sort-by keeps the input order for equal priorities. For
		// input priorities 2 then 1, the id with priority 1 comes first.
		object sortedIds = ((IFn)SortByVar.getRawRoot()).invoke(PriorityKey, ids);
		APersistentVector result = null;
		// Hash bits narrow the mode to one candidate keyword, and the identity check confirms it.
		// A mode whose bits select no case, or that fails the check, leaves result null.
		switch (Util.hasheq(strategyMode) >> 2 & 3)
		{
			case 0: 
				if (strategyMode == (object) ReplaceModeKey)
				{
					// Replace ignores curIds and returns the sorted ids, for example ids 5
					// (priority 2) and 3 (priority 1) give [true (3 5)].
					result = (APersistentVector)RT.vector(new object[] { Magic.Constants.True, ((IFn)MapVar.getRawRoot()).invoke(IdKey, sortedIds) });
				}
				break;

			case 2: 
				if (strategyMode == (object) InsertModeKey)
				{
					// Insert folds each sorted id map into curIds through insert-id, in priority
					// order.
					result = (APersistentVector)RT.vector(new object[] { Magic.Constants.True, ((IFn)ReduceVar.getRawRoot()).invoke(InsertIdVar.getRawRoot(), curIds, sortedIds) });
				}
				break;

			case 3: 
				if (strategyMode == (object) RemoveModeKey)
				{
					// Remove builds a set of the given ids and drops every matching element of
					// curIds while keeping the order of the rest. Ids not in curIds have no
					// effect.
					object removedIds = ((IFn)SetVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(IdKey, sortedIds));
					result = (APersistentVector)RT.vector(new object[] { Magic.Constants.True, ((IFn)RemoveVar.getRawRoot()).invoke(removedIds, curIds) });
				}
				break;
		}
		// An unknown mode gives a one-element vector, so a caller that reads index 1 with a nil
		// default gets nil.
		if (result == null)
		{
			result = (APersistentVector)RT.vector(new object[] { Magic.Constants.False });
		}
		return result;
	}
	
	/// <summary>
	/// Untyped entry point that forwards to invokeTyped.
	/// </summary>
	public override object invoke(object curIds, object strategyMode, object ids)
	{
		return invokeTyped(curIds, strategyMode, ids);
	}
	
	public override bool HasArity(int h)
	{
		if ( ! (h != 3))
		{
			return true;
		}
		return false;
	}
}

/// <summary>
/// Three-argument handler that takes a db, an options map and a start flag. It returns nil when the
/// queue-id update reports no change, or else a map that may hold :db-tx, :effect/store and a start
/// effect.
/// </summary>
public class StrategyQueueRunner : AFunction
{
	internal static Keyword ReadyToFireStoreKey;
	internal static Keyword EffectStoreKey;
	internal static Keyword HyperlinkTypeKey;
	internal static Keyword StrategyTargetKey;
	internal static Keyword FieldHistoryKey;
	internal static Keyword ElseKey;
	internal static Keyword GameServerActionKey;
	internal static Keyword UnknownKey;
	internal static Keyword IdsKey;
	internal static Keyword OnGoingKey;
	internal static Keyword StrategyOnGoingKey;
	internal static Keyword ServerNameKey;
	internal static Keyword StrategyModeKey;
	internal static Keyword QueueOnGoingKey;
	internal static Keyword StartMultiQueueOpKey;
	internal static Keyword StrategyReadyToFireKey;
	internal static Keyword ReadyToFireKey;
	internal static Keyword GameTypeKey;
	internal static Keyword GlobalQueueKey;
	internal static Keyword DbAssocKey;
	internal static Keyword FieldNameKey;
	internal static Keyword FieldGameTypeKey;
	internal static Keyword StoreFieldHistoryKey;
	internal static Keyword StartQueueKey;
	internal static Keyword DataSyncKey;
	internal static Keyword ActionKey;
	internal static Keyword HyperlinkKey;
	internal static Keyword StoreOnGoingKey;
	internal static Keyword InsertStrategyKey;
	internal static Keyword DbTxKey;
	internal static Keyword FieldIdKey;
	internal static Keyword OnMatchKey;
	internal static Keyword GameFieldMapKey;
	internal static Keyword GameHyperlinkTypeKey;
	internal static Keyword OpIdKey;
	internal static Keyword QueueReadyToFireKey;
	internal static Keyword OnStartKey;
	
	internal static Var EqualsVar;
	internal static Var CountVar;
	internal static Var NotVar;
	internal static Var NthVar;
	internal static Var FilterVar;
	internal static Var IsSeqVar;
	internal static Var NotEmptyVar;
	internal static Var UpdatedFieldHistoryVar;
	internal static Var IdToPriorityFieldVar;
	internal static Var SomeVar;
	internal static Var MapIndexedVar;
	internal static Var FirstVar;
	internal static Var AssocVar;
	internal static Var SeqVar;
	internal static Var UpdateQueueIdsVar;
	internal static Var MergeVar;
	internal static Var NotEqualsVar;
	
	static StrategyQueueRunner()
	{
		ReadyToFireStoreKey = Keyword.intern("store-key", "ready-to-fire");
		EffectStoreKey = Keyword.intern("effect", "store");
		HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
		StrategyTargetKey = Keyword.intern((string)null, "strategy-target");
		FieldHistoryKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "field-history");
		ElseKey = Keyword.intern((string)null, "else");
		GameServerActionKey = Keyword.intern("hyperlink.type", "game-server-action");
		UnknownKey = Keyword.intern((string)null, "unknown");
		IdsKey = Keyword.intern("field", "ids");
		OnGoingKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "on-going");
		StrategyOnGoingKey = Keyword.intern("strategy-target", "on-going");
		ServerNameKey = Keyword.intern("server", "name");
		StrategyModeKey = Keyword.intern((string)null, "strategy-mode");
		QueueOnGoingKey = Keyword.intern("design", "queue-on-going");
		StartMultiQueueOpKey = Keyword.intern("op-id", "start-multi-queue");
		StrategyReadyToFireKey = Keyword.intern("strategy-target", "ready-to-fire");
		ReadyToFireKey = Keyword.intern("nornerio.integrated-client.design.field-queue", "ready-to-fire");
		GameTypeKey = Keyword.intern("game", "type");
		GlobalQueueKey = Keyword.intern("field", "global-queue?");
		DbAssocKey = Keyword.intern("db", "assoc");
		FieldNameKey = Keyword.intern("field", "name");
		FieldGameTypeKey = Keyword.intern("field", "game-type");
		StoreFieldHistoryKey = Keyword.intern("store-key", "field-history");
		StartQueueKey = Keyword.intern((string)null, "start-queue");
		DataSyncKey = Keyword.intern((string)null, "data-sync");
		ActionKey = Keyword.intern((string)null, "action");
		HyperlinkKey = Keyword.intern((string)null, "hyperlink");
		StoreOnGoingKey = Keyword.intern("store-key", "on-going");
		InsertStrategyKey = Keyword.intern("strategy-mode", "insert");
		DbTxKey = Keyword.intern((string)null, "db-tx");
		FieldIdKey = Keyword.intern((string)null, "field-id");
		OnMatchKey = Keyword.intern((string)null, "on-match");
		GameFieldMapKey = Keyword.intern("design", "game-field-map");
		GameHyperlinkTypeKey = Keyword.intern("hyperlink.type", "game");
		OpIdKey = Keyword.intern((string)null, "op-id");
		QueueReadyToFireKey = Keyword.intern("design", "queue-ready-to-fire");
		OnStartKey = Keyword.intern((string)null, "on-start");
		EqualsVar = RT.var("clojure.core", "=");
		CountVar = RT.var("clojure.core", "count");
		NotVar = RT.var("clojure.core", "not");
		NthVar = RT.var("clojure.core", "nth");
		FilterVar = RT.var("clojure.core", "filter");
		IsSeqVar = RT.var("clojure.core", "seq?");
		NotEmptyVar = RT.var("clojure.core", "not-empty");
		UpdatedFieldHistoryVar = RT.var("nornerio.integrated-client.design.field-queue", "updated-field-history");
		IdToPriorityFieldVar = RT.var("nornerio.integrated-client.design.field-queue", "id->priority-field");
		SomeVar = RT.var("clojure.core", "some?");
		MapIndexedVar = RT.var("clojure.core", "map-indexed");
		FirstVar = RT.var("clojure.core", "first");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
		UpdateQueueIdsVar = RT.var("nornerio.integrated-client.design.field-queue", "update-queue-ids");
		MergeVar = RT.var("clojure.core", "merge");
		NotEqualsVar = RT.var("clojure.core", "not=");
	}
	
	public StrategyQueueRunner()
	{
	}
	
	/// <summary>
	/// Clojure truthiness: only nil and false are falsy.
	/// </summary>
	private static bool IsTruthy(object value)
	{
		return value is bool ? (bool) value : value != null;
	}
	
	public override object invoke(object db, object options, object start)
	{
		// Seq arguments become hash maps, so that both db and options accept keyword-style input.
		object dbMap = IsTruthy(((IFn)IsSeqVar.getRawRoot()).invoke(db))
			? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke(db))
			: db;
		object onGoing = RT.get(dbMap, (object) QueueOnGoingKey);
		object readyToFire = RT.get(dbMap, (object) QueueReadyToFireKey);
		
		object opts = IsTruthy(((IFn)IsSeqVar.getRawRoot()).invoke(options))
			? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke(options))
			: options;
		// Defaults are an on-going target and insert mode when the options omit them.
		object requestedTarget = RT.get(opts, (object) StrategyTargetKey, (object) StrategyOnGoingKey);
		object strategyMode = RT.get(opts, (object) StrategyModeKey, (object) InsertStrategyKey);
		object ids = RT.get(opts, (object) IdsKey);
		
		bool starting = IsTruthy(start);
		// Starting always acts on the on-going list, whatever target the options request.
		object target = starting ? StrategyOnGoingKey : requestedTarget;
		
		object curIds = null;
		// Picks the current list for the target. Any target other than the two known keywords
		// leaves curIds nil.
		switch (Util.hasheq(target) & 1)
		{
			case 0: 
				if (target == (object) StrategyReadyToFireKey)
				{
					curIds = readyToFire;
				}
				break;

			case 1: 
				if (target == (object) StrategyOnGoingKey)
				{
					curIds = onGoing;
				}
				break;
		}
		
		// update is [changed new-ids] or [false]. In the second case new-ids reads as nil.
		object update = ((IFn)UpdateQueueIdsVar.getRawRoot()).invoke(curIds, strategyMode, ids);
		object changed = ((IFn)NthVar.getRawRoot()).invoke(update, (object) 0L, (object) null);
		object newIds = ((IFn)NthVar.getRawRoot()).invoke(update, (object) 1L, (object) null);
		bool isOnGoingTarget = IsTruthy(((IFn)EqualsVar.getRawRoot()).invoke(target, (object) StrategyOnGoingKey));
		bool isReadyToFireTarget = IsTruthy(((IFn)EqualsVar.getRawRoot()).invoke(target, (object) StrategyReadyToFireKey));
		
		// A field id is taken only when exactly one id remains. For new-ids [7] it is 7, and for
		// [7 9] it is nil.
		object fieldId = 1L == RT.count(newIds) ? ((IFn)FirstVar.getRawRoot()).invoke(newIds) : null;
		object field = IsTruthy(fieldId) ? RT.get(((IFn)GameFieldMapKey).invoke(dbMap), fieldId) : null;
		object fieldGame;
		// fieldGame is nil or absent when no field is found, false for a global-queue field and
		// true otherwise. Only true makes isFieldGame true.
		if (!IsTruthy(field))
		{
			fieldGame = field;
		}
		else if (IsTruthy(((IFn)GlobalQueueKey).invoke(field)))
		{
			fieldGame = Magic.Constants.False;
		}
		else
		{
			fieldGame = Magic.Constants.True;
		}
		bool isFieldGame = IsTruthy(fieldGame);
		
		object onGoingValue;
		// :unknown marks "leave unchanged" and is filtered out below.
		if (isOnGoingTarget)
		{
			onGoingValue = newIds;
		}
		else
		{
			onGoingValue = UnknownKey;
		}
		
		object readyValue;
		// An on-going update is mirrored into ready-to-fire, unless the single field is a game
		// field. In that case the value is nil, and since nil entries are dropped later, nothing
		// is written.
		if (isReadyToFireTarget)
		{
			readyValue = newIds;
		}
		else if (isFieldGame)
		{
			readyValue = null;
		}
		else if (isOnGoingTarget)
		{
			readyValue = newIds;
		}
		else
		{
			readyValue = UnknownKey;
		}
		
		// A value is written only when it is known and differs from the stored one. Re-sending the
		// same list produces no entry.
		bool onGoingChanged = IsTruthy(((IFn)NotEqualsVar.getRawRoot()).invoke(onGoingValue, (object) UnknownKey));
		if (onGoingChanged)
		{
			onGoingChanged = IsTruthy(((IFn)NotEqualsVar.getRawRoot()).invoke(onGoingValue, onGoing));
		}
		object newOnGoing = onGoingChanged ? onGoingValue : null;
		
		bool readyChanged = IsTruthy(((IFn)NotEqualsVar.getRawRoot()).invoke(readyValue, (object) UnknownKey));
		if (readyChanged)
		{
			readyChanged = IsTruthy(((IFn)NotEqualsVar.getRawRoot()).invoke(readyValue, readyToFire));
		}
		object newReadyToFire = readyChanged ? readyValue : null;
		
		// History is computed only on start, from the full new id list.
		object history = starting ? ((IFn)UpdatedFieldHistoryVar.getRawRoot()).invoke(dbMap, newIds) : null;
		
		IFn notEmpty = (IFn)NotEmptyVar.getRawRoot();
		IFn filter = (IFn)FilterVar.getRawRoot();
		object isSome = SomeVar.getRawRoot();
		
		// Each slot holds a [:db/assoc key value] step or nil. Filtering on some? drops the nils,
		// and not-empty turns an all-nil result into nil.
		object[] txItems = new object[3];
		txItems[0] = IsTruthy(newOnGoing) ? RT.vector(new object[] { DbAssocKey, OnGoingKey, newOnGoing }) : null;
		txItems[1] = IsTruthy(newReadyToFire) ? RT.vector(new object[] { DbAssocKey, ReadyToFireKey, newReadyToFire }) : null;
		txItems[2] = IsTruthy(history) ? RT.vector(new object[] { DbAssocKey, FieldHistoryKey, history }) : null;
		object dbTx = notEmpty.invoke(filter.invoke(isSome, RT.vector(txItems)));
		
		// Mirrors the db steps as store-key pairs under the same conditions, so store and db stay
		// in step.
		object[] storeItems = new object[3];
		storeItems[0] = IsTruthy(newOnGoing) ? RT.vector(new object[] { StoreOnGoingKey, newOnGoing }) : null;
		storeItems[1] = IsTruthy(newReadyToFire) ? RT.vector(new object[] { ReadyToFireStoreKey, newReadyToFire }) : null;
		storeItems[2] = IsTruthy(history) ? RT.vector(new object[] { StoreFieldHistoryKey, history }) : null;
		object storeEffects = notEmpty.invoke(filter.invoke(isSome, RT.vector(storeItems)));
		
		// A mode that reports no change returns nil even though the entries above were built.
		if (!IsTruthy(changed))
		{
			return null;
		}
		
		// merge of nil with a map gives that map, and nil with nil gives nil.
		IFn merge = (IFn)MergeVar.getRawRoot();
		object effects = null;
		if (IsTruthy(dbTx))
		{
			effects = ((IFn)AssocVar.getRawRoot()).invoke(effects, (object) DbTxKey, dbTx);
		}
		if (IsTruthy(storeEffects))
		{
			effects = ((IFn)AssocVar.getRawRoot()).invoke(effects, (object) EffectStoreKey, storeEffects);
		}
		
		object startEffects = null;
		if (starting)
		{
			// A missing field or a global-queue field starts the queue through one data-sync op
			// that carries every id with its priority from map-indexed.
			if (!isFieldGame)
			{
				object syncOp = RT.mapUniqueKeys(new object[]
				{
					OpIdKey,
					StartMultiQueueOpKey,
					IdsKey,
					((IFn)MapIndexedVar.getRawRoot()).invoke(IdToPriorityFieldVar.getRawRoot(), newIds)
				});
				startEffects = RT.mapUniqueKeys(new object[]
				{
					DataSyncKey,
					RT.vector(new object[] { syncOp })
				});
			}
			else
			{
				// A single non-global field starts through a game hyperlink that names the field's
				// game type and server name and asks for a queue start on match.
				object onMatch = RT.mapUniqueKeys(new object[]
				{
					HyperlinkTypeKey,
					GameServerActionKey,
					ActionKey,
					StartQueueKey
				});
				object hyperlink = RT.mapUniqueKeys(new object[]
				{
					HyperlinkTypeKey,
					GameHyperlinkTypeKey,
					FieldIdKey,
					fieldId,
					GameTypeKey,
					((IFn)FieldGameTypeKey).invoke(field),
					ServerNameKey,
					((IFn)FieldNameKey).invoke(field),
					OnMatchKey,
					onMatch,
					OnStartKey,
					PersistentArrayMap.EMPTY
				});
				startEffects = RT.mapUniqueKeys(new object[]
				{
					HyperlinkKey,
					hyperlink
				});
			}
		}
		// Start effects are merged last, so their keys win on any clash.
		return merge.invoke(effects, startEffects);
	}
	
	/// <summary>
	/// Accepts only arity 3.
	/// </summary>
	public override bool HasArity(int h)
	{
		if ( ! (h != 3))
		{
			return true;
		}
		return false;
	}
}
