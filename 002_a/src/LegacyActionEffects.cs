using RT = global::clojure.lang.RT;
using IFn = global::clojure.lang.IFn;

/// <summary>
/// What the legacy action effects share: (state, fields) with fields [tag _ seat-id value ...];
/// the game is the :game-type of the state's :syncing-legacy-game, and an action is told only for
/// the game types it belongs to.
/// </summary>
static class LegacyAction {
	internal static bool Truthy(object x) {
		return x is bool ? (bool)x : x != null;
	}

	internal static object StateMap(object state, global::clojure.lang.Var seqPredicate, global::clojure.lang.Var seq) {
		object isSeq = ((IFn)seqPredicate.getRawRoot()).invoke(state);
		return Truthy(isSeq) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((IFn)seq.getRawRoot()).invoke(state)) : state;
	}

	internal static object Field(global::clojure.lang.Var nth, object fields, long i) {
		return ((IFn)nth.getRawRoot()).invoke(fields, (object)i, (object)null);
	}

	internal static bool OneOf(global::clojure.lang.Var contains, object game, params object[] types) {
		return Truthy(((IFn)contains.getRawRoot()).invoke(global::clojure.lang.PersistentHashSet.create(types), game));
	}
}

public partial class NullPaiEffect {
	/// <summary>A pass in pdk, pdk15 or ddz: a null-pai action of the seat.</summary>
	public override object invoke(object state, object fields) {
		object syncing = RT.get(LegacyAction.StateMap(state, SeqPredicateVar, SeqVar), SyncingLegacyGameKey);
		object game = ((IFn)GameTypeKey).invoke(syncing);
		object seatId = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 2L));
		return LegacyAction.OneOf(ContainsVar, game, PdkKey, Pdk15Key, DdzKey)
			? RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, LegacyGameActionKey, GameActionTypeKey, NullPaiActionKey, GameTypeKey, game, SeatIdKey, seatId)))
			: null;
	}
}

public partial class BaoPaiEffect {
	/// <summary>A declaration in pdk or pdk15: a bao-pai action of the seat.</summary>
	public override object invoke(object state, object fields) {
		object syncing = RT.get(LegacyAction.StateMap(state, SeqPredicateVar, SeqVar), SyncingLegacyGameKey);
		object game = ((IFn)GameTypeKey).invoke(syncing);
		object seatId = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 2L));
		return LegacyAction.OneOf(ContainsVar, game, PdkKey, Pdk15Key)
			? RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, LegacyGameActionKey, GameActionTypeKey, BaoPaiActionKey, GameTypeKey, game, SeatIdKey, seatId)))
			: null;
	}
}

public partial class GiveUpValidator {
	/// <summary>A surrender in the trump games (sdh, eqw, prisavio, edh): a give-up action of the seat.</summary>
	public override object invoke(object state, object fields) {
		object syncing = RT.get(LegacyAction.StateMap(state, IsSeqVar, SeqVar), SyncingLegacyGameKey);
		object game = ((IFn)GameTypeKey).invoke(syncing);
		object seatId = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 2L));
		return LegacyAction.OneOf(ContainsVar, game, SdhKey, EqwKey, PrisavioKey, EdhKey)
			? RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, LegacyGameActionEventIdKey, GameActionTypeKey, GiveUpActionTypeKey, GameTypeKey, game, SeatIdKey, seatId)))
			: null;
	}
}

public partial class JiaoZhuValidator {
	/// <summary>A trump call in the trump games: a jiao-zhu action of the seat with its host type.</summary>
	public override object invoke(object state, object fields) {
		object syncing = RT.get(LegacyAction.StateMap(state, IsSeqVar, SeqVar), SyncingLegacyGameKey);
		object game = ((IFn)GameTypeKey).invoke(syncing);
		object seatId = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 2L));
		object hostType = ((IFn)HostTypeIdToKeywordVar.getRawRoot()).invoke(((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 3L)));
		return LegacyAction.OneOf(ContainsVar, game, SdhKey, EqwKey, PrisavioKey, EdhKey)
			? RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, LegacyGameActionEventIdKey, GameActionTypeKey, JiaoZhuActionTypeKey, GameTypeKey, game, SeatIdKey, seatId, HostTypeKey, hostType)))
			: null;
	}
}

public partial class JiaoFenValidator {
	/// <summary>A bid in the trump games and ddz: a jiao-fen action of the seat with its score.</summary>
	public override object invoke(object state, object fields) {
		object syncing = RT.get(LegacyAction.StateMap(state, IsSeqVar, SeqVar), SyncingLegacyGameKey);
		object game = ((IFn)GameTypeKey).invoke(syncing);
		object seatId = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 2L));
		object score = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 3L));
		return LegacyAction.OneOf(ContainsVar, game, SdhKey, EqwKey, PrisavioKey, EdhKey, DdzKey)
			? RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, LegacyGameActionEventIdKey, GameActionTypeKey, JiaoFenActionTypeKey, GameTypeKey, game, SeatIdKey, seatId, ScoreKey, score)))
			: null;
	}
}

public partial class CardCountHintEffect {
	/// <summary>
	/// A seat's cards-left hint in pdk, pdk15 or ddz: the action with the count, first-hint? on the
	/// seat's first hint of the game; the hinted seats are kept on the game entity.
	/// </summary>
	public override object invoke(object state, object fields) {
		object stateMap = LegacyAction.StateMap(state, SeqPredicateVar, SeqVar);
		object syncing = RT.get(stateMap, SyncingLegacyGameKey);
		object game = ((IFn)GameTypeKey).invoke(syncing);
		if (!LegacyAction.OneOf(ContainsVar, game, PdkKey, Pdk15Key, DdzKey)) {
			return null;
		}
		object seatId = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 2L));
		object cardCount = ((IFn)SafeParseLongVar.getRawRoot()).invoke(LegacyAction.Field(NthVar, fields, 3L));
		object hinted = ((IFn)SetVar.getRawRoot()).invoke(((IFn)CardCountHintedSeatIdsKey).invoke(syncing));
		object firstHint = ((IFn)NotVar.getRawRoot()).invoke(((IFn)ContainsVar.getRawRoot()).invoke(hinted, seatId));
		object entityId = ((IFn)RT.get(stateMap, DbKvKey)).invoke(SyncingLegacyGameKey);
		object action = RT.mapUniqueKeys(EventIdKey, LegacyGameActionKey, GameActionTypeKey, CardCountHintActionKey, GameTypeKey, game, SeatIdKey, seatId, CardCountKey, cardCount);
		return RT.mapUniqueKeys(
			DbTxKey, RT.vector(RT.mapUniqueKeys(EntityIdKey, entityId, CardCountHintedSeatIdsKey, ((IFn)ConjVar.getRawRoot()).invoke(hinted, seatId))),
			EventsKey, RT.vector(((IFn)AssocVar.getRawRoot()).invoke(action, FirstHintKey, firstHint)));
	}
}
