/*
 * Holds the keywords and vars for a two-argument function object and reports two as its only
 * accepted arity. The static constructor runs once before first use and fills every static field,
 * so all instances share one set of interned keywords and resolved vars. Among them are keys that
 * name database handles (:db-kv, :db-tx), an entity id and a set of hinted seat ids, next to the
 * event, game-type and seat keys found in the other effect classes.
 */
using RT = global::clojure.lang.RT;


public partial class CardCountHintEffect : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword DbKvKey;
	internal static global::clojure.lang.Keyword EventIdKey;
	internal static global::clojure.lang.Keyword SyncingLegacyGameKey;
	internal static global::clojure.lang.Keyword CardCountHintActionKey;
	internal static global::clojure.lang.Keyword EventsKey;
	internal static global::clojure.lang.Keyword CardCountHintedSeatIdsKey;
	internal static global::clojure.lang.Keyword EntityIdKey;
	internal static global::clojure.lang.Keyword GameActionTypeKey;
	internal static global::clojure.lang.Keyword GameTypeKey;
	internal static global::clojure.lang.Keyword LegacyGameActionKey;
	internal static global::clojure.lang.Keyword PdkKey;
	internal static global::clojure.lang.Keyword SeatIdKey;
	internal static global::clojure.lang.Keyword DbTxKey;
	internal static global::clojure.lang.Keyword Pdk15Key;
	internal static global::clojure.lang.Keyword DdzKey;
	internal static global::clojure.lang.Keyword FirstHintKey;
	internal static global::clojure.lang.Keyword CardCountKey;
	internal static global::clojure.lang.Var ContainsVar;
	internal static global::clojure.lang.Var SetVar;
	internal static global::clojure.lang.Var NotVar;
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var ConjVar;
	internal static global::clojure.lang.Var SafeParseLongVar;
	internal static global::clojure.lang.Var AssocVar;
	internal static global::clojure.lang.Var SeqVar;
	
	/// <summary>
	/// Interning makes each field identical to any keyword with the same namespace and name, so map
	/// lookups and = comparisons against data built elsewhere match; RT.var binds by namespace and
	/// symbol, here including safe-parse-long from the project utils namespace.
	/// </summary>
	static CardCountHintEffect() {
		DbKvKey = global::clojure.lang.Keyword.intern((string)null, "db-kv");
		EventIdKey = global::clojure.lang.Keyword.intern((string)null, "event-id");
		SyncingLegacyGameKey = global::clojure.lang.Keyword.intern((string)null, "syncing-legacy-game");
		// Namespaced as :action-type/card-count-hint, so it does not equal an unqualified
		// :card-count-hint.
		CardCountHintActionKey = global::clojure.lang.Keyword.intern("action-type", "card-count-hint");
		EventsKey = global::clojure.lang.Keyword.intern((string)null, "events");
		CardCountHintedSeatIdsKey = global::clojure.lang.Keyword.intern((string)null, "card-count-hinted-seat-ids");
		EntityIdKey = global::clojure.lang.Keyword.intern((string)null, "entity-id");
		GameActionTypeKey = global::clojure.lang.Keyword.intern((string)null, "game-action-type");
		GameTypeKey = global::clojure.lang.Keyword.intern((string)null, "game-type");
		LegacyGameActionKey = global::clojure.lang.Keyword.intern("event-id", "legacy-game-action");
		PdkKey = global::clojure.lang.Keyword.intern((string)null, "pdk");
		SeatIdKey = global::clojure.lang.Keyword.intern((string)null, "seat-id");
		DbTxKey = global::clojure.lang.Keyword.intern((string)null, "db-tx");
		Pdk15Key = global::clojure.lang.Keyword.intern((string)null, "pdk15");
		DdzKey = global::clojure.lang.Keyword.intern((string)null, "ddz");
		// The question mark belongs to the keyword name, :first-hint?, and must be kept when
		// matching keys.
		FirstHintKey = global::clojure.lang.Keyword.intern((string)null, "first-hint?");
		CardCountKey = global::clojure.lang.Keyword.intern((string)null, "card-count");
		ContainsVar = RT.var("clojure.core", "contains?");
		SetVar = RT.var("clojure.core", "set");
		NotVar = RT.var("clojure.core", "not");
		NthVar = RT.var("clojure.core", "nth");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		ConjVar = RT.var("clojure.core", "conj");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public CardCountHintEffect() {
	}

	/// <summary>
	/// Only a call with exactly two arguments is reported as supported; any other count returns
	/// false.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
