/*
 * Decides what to do when a game link is opened: whether to replace the ongoing queue strategy
 * with the link's field, and whether to ask for a multi-queue cancel. Two small predicates, each
 * holding one captured value, are passed to clojure.core/some. One tests equality, the other tests
 * whether a field map's :field/id differs. The handler resolves the field id from the link or from
 * the ctx's safe-game-server table and computes the queue update through update-queue-strategy. It
 * then attaches a :data-sync cancel request when the in-game queue holds some other field.
 */
using clojure.lang;
using Magic;
#pragma warning disable 109,1591

public class ValueEqualsPredicate : AFunction
{
	internal static Var EqualsVar;
	
	/// <summary>
	/// Must be assigned before invoke. It is compared with clojure.core/=, so value equality
	/// decides, not reference identity.
	/// </summary>
	internal object CompareValue;
	static ValueEqualsPredicate() {
		EqualsVar = RT.var("clojure.core", "=");
	}
	
	public ValueEqualsPredicate()
		: base() {
	}
	
	
	public override object invoke(object value) {
		return ((IFn)EqualsVar.getRawRoot()).invoke(value, CompareValue);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		return true;
	}
}

public class FieldIdNotEqualsPredicate : AFunction, Function<bool, object>
{
	internal static Keyword FieldIdKey;
	
	internal static Var NotEqualsVar;
	
	/// <summary>
	/// Must be set before use. Because not= is used, a nil expected id counts as different from
	/// every non-nil :field/id.
	/// </summary>
	internal object ExpectedFieldId;
	static FieldIdNotEqualsPredicate() {
		FieldIdKey = Keyword.intern("field", "id");
		NotEqualsVar = RT.var("clojure.core", "not=");
	}
	
	public FieldIdNotEqualsPredicate()
		: base() {
	}
	
	
	/// <summary>
	/// Example: with ExpectedFieldId 7, {:field/id 7} gives false and {:field/id 8} gives true. A
	/// map without :field/id yields nil, which differs from 7, so it also gives true.
	/// </summary>
	public bool invokeTyped(object field) {
		object differs = ((IFn)NotEqualsVar.getRawRoot()).invoke(ExpectedFieldId, FieldIdKey.invoke(field));
		return RT.booleanCast(differs);
	}
	
	public override object invoke(object field) {
		return invokeTyped(field) ? Constants.True : Constants.False;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		return true;
	}
}

public class OnGameLinkValidOpenedHandler : AFunction
{
	internal static Keyword ReplaceStrategyModeKey;
	
	internal static Keyword StrategyTargetKey;
	
	internal static Keyword FieldIdsKey;
	
	internal static Keyword OnGoingTargetKey;
	
	internal static Keyword ServerNameKey;
	
	internal static Keyword StrategyModeKey;
	
	internal static Keyword QueueOnGoingKey;
	
	internal static Keyword FromGameFlowKey;
	
	internal static Keyword InGameQueueKey;
	
	internal static Keyword CancelMultiQueueOpIdKey;
	
	internal static Keyword FromGameReplayKey;
	
	internal static Keyword GameTypeKey;
	
	internal static Keyword SafeGameServerKey;
	
	internal static Keyword DataSyncKey;
	
	internal static Keyword HyperlinkKey;
	
	internal static Keyword FieldIdPlainKey;
	
	internal static Keyword OpIdKey;
	
	internal static Keyword FieldIdNamespacedKey;
	
	internal static Var EqualsVar;
	
	internal static Var NotVar;
	
	internal static Var SeqPredicateVar;
	
	internal static Var NotEmptyVar;
	
	internal static Var UpdateQueueStrategyVar;
	
	internal static Var GetInVar;
	
	internal static Var AssocVar;
	
	internal static Var SomeVar;
	
	internal static Var SeqVar;
	
	internal static Var NotEqualsVar;
	static OnGameLinkValidOpenedHandler() {
		ReplaceStrategyModeKey = Keyword.intern("strategy-mode", "replace");
		StrategyTargetKey = Keyword.intern(null, "strategy-target");
		FieldIdsKey = Keyword.intern("field", "ids");
		OnGoingTargetKey = Keyword.intern("strategy-target", "on-going");
		ServerNameKey = Keyword.intern("server", "name");
		StrategyModeKey = Keyword.intern(null, "strategy-mode");
		QueueOnGoingKey = Keyword.intern("design", "queue-on-going");
		FromGameFlowKey = Keyword.intern(null, "from-game-flow");
		InGameQueueKey = Keyword.intern(null, "in-game-queue");
		CancelMultiQueueOpIdKey = Keyword.intern("op-id", "cancel-multi-queue");
		FromGameReplayKey = Keyword.intern(null, "from-game-replay");
		GameTypeKey = Keyword.intern("game", "type");
		SafeGameServerKey = Keyword.intern("design", "safe-game-server");
		DataSyncKey = Keyword.intern(null, "data-sync");
		HyperlinkKey = Keyword.intern(null, "hyperlink");
		FieldIdPlainKey = Keyword.intern(null, "field-id");
		OpIdKey = Keyword.intern(null, "op-id");
		FieldIdNamespacedKey = Keyword.intern("field", "id");
		EqualsVar = RT.var("clojure.core", "=");
		NotVar = RT.var("clojure.core", "not");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		NotEmptyVar = RT.var("clojure.core", "not-empty");
		UpdateQueueStrategyVar = RT.var("nornerio.integrated-client.design.field-queue", "update-queue-strategy");
		GetInVar = RT.var("clojure.core", "get-in");
		AssocVar = RT.var("clojure.core", "assoc");
		SomeVar = RT.var("clojure.core", "some");
		SeqVar = RT.var("clojure.core", "seq");
		NotEqualsVar = RT.var("clojure.core", "not=");
	}
	
	public OnGameLinkValidOpenedHandler()
		: base() {
	}
	
	
	public override object invoke(object ctxArg, object argsArg) {
		object ctxIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(ctxArg);
		// ctx, args and the nested hyperlink may each arrive as a key/value seq. Each one is
		// folded into a hash map before any lookups are made on it.
		object ctx = RT.booleanCast(ctxIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)ctxArg)) : ctxArg;
		object inGameQueue = RT.get(ctx, InGameQueueKey);
		object safeGameServer = RT.get(ctx, SafeGameServerKey);
		object queueOnGoing = RT.get(ctx, QueueOnGoingKey);
		object argsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(argsArg);
		object args = RT.booleanCast(argsIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)argsArg)) : argsArg;
		object hyperlinkArg = RT.get(args, HyperlinkKey);
		object hyperlinkIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(hyperlinkArg);
		object hyperlink = RT.booleanCast(hyperlinkIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)hyperlinkArg)) : hyperlinkArg;
		object linkFieldId = RT.get(hyperlink, FieldIdPlainKey);
		object gameType = RT.get(hyperlink, GameTypeKey);
		object serverName = RT.get(hyperlink, ServerNameKey);
		object fromGameFlow = RT.get(hyperlink, FromGameFlowKey);
		object fromGameReplay = RT.get(hyperlink, FromGameReplayKey);
		// A truthy :field-id on the link wins. Otherwise the id is read from
		// :design/safe-game-server by the path [game-type server-name :field/id], and get-in
		// yields nil if any level is missing.
		object fieldId = RT.booleanCast(linkFieldId) ? linkFieldId : ((IFn)GetInVar.getRawRoot()).invoke(safeGameServer, ((APersistentVector)RT.vector(new object[] { gameType, serverName, FieldIdNamespacedKey })));
		// Read from the queue exactly as ctx supplied it. The cancel check below therefore does
		// not see the strategy update computed here.
		object queuedFieldIds = FieldIdsKey.invoke(inGameQueue);
		// No field id or a replay link means no queueing, and a link not from the game flow always
		// queues. A game-flow link queues only when its field id is absent from
		// :design/queue-on-going.
		bool shouldQueue;
		if (!RT.booleanCast(fieldId)) {
			shouldQueue = false;
		} else if (RT.booleanCast(fromGameReplay)) {
			shouldQueue = false;
		} else if (!RT.booleanCast(fromGameFlow)) {
			shouldQueue = true;
		} else {
			// Example: fieldId 4 with queue-on-going [2 4] makes some return true, so nothing is
			// queued. With [2 3], some returns nil and the field is queued.
			ValueEqualsPredicate sameField = new ValueEqualsPredicate();
			sameField.CompareValue = fieldId;
			shouldQueue = !RT.booleanCast(((IFn)SomeVar.getRawRoot()).invoke(sameField, queueOnGoing));
		}
		// Asks to replace the on-going target with a one-entry :field/ids vector [{:field/id
		// fieldId}], passing false as the third argument. When shouldQueue is false, result is
		// nil.
		object result = shouldQueue ? ((IFn)UpdateQueueStrategyVar.getRawRoot()).invoke(ctx, ((APersistentMap)RT.mapUniqueKeys(StrategyTargetKey, OnGoingTargetKey, StrategyModeKey, ReplaceStrategyModeKey, FieldIdsKey, ((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(FieldIdNamespacedKey, fieldId)) })))), Constants.False) : null;
		object notEmptyIds = ((IFn)NotEmptyVar.getRawRoot()).invoke(queuedFieldIds);
		object otherFieldQueued;
		// some checks the queued field maps for any :field/id other than fieldId. An empty or nil
		// :field/ids skips the search and keeps not-empty's nil.
		if (RT.booleanCast(notEmptyIds)) {
			FieldIdNotEqualsPredicate otherField = new FieldIdNotEqualsPredicate();
			otherField.ExpectedFieldId = fieldId;
			otherFieldQueued = ((IFn)SomeVar.getRawRoot()).invoke(otherField, queuedFieldIds);
		} else {
			otherFieldQueued = notEmptyIds;
		}
		// assoc on a nil result creates a fresh map, so the reply can be just the :data-sync
		// entry. Example: queued [{:field/id 1}] with fieldId 2 adds the cancel, while queued
		// [{:field/id 2}] does not. A nil fieldId adds it whenever any queued map has an id.
		return RT.booleanCast(otherFieldQueued) ? ((IFn)AssocVar.getRawRoot()).invoke(result, DataSyncKey, ((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(OpIdKey, CancelMultiQueueOpIdKey)) }))) : result;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
