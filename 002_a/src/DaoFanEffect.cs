/*
 * Turns a positional legacy dao-fan message into a game event map, but only when the synced legacy
 * game is a :ddz game. The first argument is a state map, or a seq of alternating keys and values
 * that is turned into a hash map first. The second is a vector of message fields read by position.
 * The result is {:events [one event]} or nil.
 */
using RT = global::clojure.lang.RT;


public class DaoFanEffect : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword EventIdKey;
	internal static global::clojure.lang.Keyword DaoFanGenKey;
	internal static global::clojure.lang.Keyword SyncingLegacyGameKey;
	internal static global::clojure.lang.Keyword DaoFanDisabledKey;
	internal static global::clojure.lang.Keyword EventsKey;
	internal static global::clojure.lang.Keyword GameActionTypeKey;
	internal static global::clojure.lang.Keyword GameTypeKey;
	internal static global::clojure.lang.Keyword DaoFanActionTypeKey;
	internal static global::clojure.lang.Keyword LegacyGameActionKey;
	internal static global::clojure.lang.Keyword SeatIdKey;
	internal static global::clojure.lang.Keyword DaoFanDaoKey;
	internal static global::clojure.lang.Keyword DaoFanTypeKey;
	internal static global::clojure.lang.Keyword DaoFanFanKey;
	internal static global::clojure.lang.Keyword DdzKey;
	internal static global::clojure.lang.Var EqualsVar;
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var SafeParseLongVar;
	internal static global::clojure.lang.Var SeqVar;
	
	static DaoFanEffect() {
		EventIdKey = global::clojure.lang.Keyword.intern((string)null, "event-id");
		DaoFanGenKey = global::clojure.lang.Keyword.intern("dao-fan-type", "gen");
		SyncingLegacyGameKey = global::clojure.lang.Keyword.intern((string)null, "syncing-legacy-game");
		DaoFanDisabledKey = global::clojure.lang.Keyword.intern("dao-fan-type", "disabled");
		EventsKey = global::clojure.lang.Keyword.intern((string)null, "events");
		GameActionTypeKey = global::clojure.lang.Keyword.intern((string)null, "game-action-type");
		GameTypeKey = global::clojure.lang.Keyword.intern((string)null, "game-type");
		DaoFanActionTypeKey = global::clojure.lang.Keyword.intern("action-type", "dao-fan");
		LegacyGameActionKey = global::clojure.lang.Keyword.intern("event-id", "legacy-game-action");
		SeatIdKey = global::clojure.lang.Keyword.intern((string)null, "seat-id");
		DaoFanDaoKey = global::clojure.lang.Keyword.intern("dao-fan-type", "dao");
		DaoFanTypeKey = global::clojure.lang.Keyword.intern((string)null, "dao-fan-type");
		DaoFanFanKey = global::clojure.lang.Keyword.intern("dao-fan-type", "fan");
		DdzKey = global::clojure.lang.Keyword.intern((string)null, "ddz");
		EqualsVar = RT.var("clojure.core", "=");
		NthVar = RT.var("clojure.core", "nth");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public DaoFanEffect() {
	}

	public override object invoke(object p__24574, object p__24575) {
		object state = p__24574;
		object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(state);
		// If the state is a seq (seq? true), PersistentHashMap.create pairs its items as key,
		// value, key, value; any other value, map or nil, is used as is, and RT.get on nil yields
		// nil.
		object stateMap = ((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(state)) : state;
		object syncing_legacy_game = RT.get(stateMap, (object)SyncingLegacyGameKey);
		object fields = p__24575;
		// nth with a nil default does not throw on a short field vector: a missing position yields
		// nil, e.g. a two-item vector leaves seat_id and dao_fan_type nil.
		object message = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, (object)0L, (object)null);
		object second_field = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, (object)1L, (object)null);
		object seat_id = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, (object)2L, (object)null);
		object dao_fan_type = ((global::clojure.lang.IFn)NthVar.getRawRoot()).invoke(fields, (object)3L, (object)null);
		// Invoking a keyword looks itself up in the map, so a missing synced game gives a nil game
		// type and the :ddz test fails.
		object game = ((global::clojure.lang.IFn)GameTypeKey).invoke(syncing_legacy_game);
		object isDdz = ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(game, (object)DdzKey);
		// Truthiness follows Clojure: only nil and false are false. The dao-fan type is found by
		// index into [disabled dao gen fan]; if safe-parse-long yields 2 the type is
		// :dao-fan-type/gen, and an index outside 0 to 3 or a nil parse gives nil through RT.get.
		return ((isDdz is bool) ? (bool)isDdz : (isDdz != null)) ? (object)RT.mapUniqueKeys(EventsKey, RT.vector(RT.mapUniqueKeys(EventIdKey, LegacyGameActionKey, GameActionTypeKey, DaoFanActionTypeKey, GameTypeKey, game, SeatIdKey, ((global::clojure.lang.IFn)SafeParseLongVar.getRawRoot()).invoke(seat_id), DaoFanTypeKey, RT.get((object)RT.vector(DaoFanDisabledKey, DaoFanDaoKey, DaoFanGenKey, DaoFanFanKey), ((global::clojure.lang.IFn)SafeParseLongVar.getRawRoot()).invoke(dao_fan_type))))) : null;
	}

	/// <summary>
	/// Reports two as the only supported argument count.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
