/*
 * Holds the keywords and clojure.core vars that a two-argument function object works with, and
 * reports that two arguments is the only arity it accepts. Every field is static and is filled
 * once by the static constructor before first use, so all instances share the same keyword and var
 * objects.
 */
using RT = global::clojure.lang.RT;


public partial class BaoPaiEffect : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword EventIdKey;
	internal static global::clojure.lang.Keyword SyncingLegacyGameKey;
	internal static global::clojure.lang.Keyword EventsKey;
	internal static global::clojure.lang.Keyword GameActionTypeKey;
	internal static global::clojure.lang.Keyword GameTypeKey;
	internal static global::clojure.lang.Keyword BaoPaiActionKey;
	internal static global::clojure.lang.Keyword LegacyGameActionKey;
	internal static global::clojure.lang.Keyword PdkKey;
	internal static global::clojure.lang.Keyword SeatIdKey;
	internal static global::clojure.lang.Keyword Pdk15Key;
	internal static global::clojure.lang.Var ContainsVar;
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var SafeParseLongVar;
	internal static global::clojure.lang.Var SeqVar;
	
	/// <summary>
	/// Keyword.intern returns one shared instance per namespace and name, so these fields compare
	/// equal to keywords built anywhere else with the same parts; the vars are resolved by
	/// namespace and symbol name, including safe-parse-long from the project utils namespace.
	/// </summary>
	static BaoPaiEffect() {
		EventIdKey = global::clojure.lang.Keyword.intern((string)null, "event-id");
		SyncingLegacyGameKey = global::clojure.lang.Keyword.intern((string)null, "syncing-legacy-game");
		EventsKey = global::clojure.lang.Keyword.intern((string)null, "events");
		GameActionTypeKey = global::clojure.lang.Keyword.intern((string)null, "game-action-type");
		GameTypeKey = global::clojure.lang.Keyword.intern((string)null, "game-type");
		// Namespaced keywords: :action-type/bao-pai and :event-id/legacy-game-action differ from
		// unqualified keys of the same name.
		BaoPaiActionKey = global::clojure.lang.Keyword.intern("action-type", "bao-pai");
		LegacyGameActionKey = global::clojure.lang.Keyword.intern("event-id", "legacy-game-action");
		PdkKey = global::clojure.lang.Keyword.intern((string)null, "pdk");
		SeatIdKey = global::clojure.lang.Keyword.intern((string)null, "seat-id");
		Pdk15Key = global::clojure.lang.Keyword.intern((string)null, "pdk15");
		ContainsVar = RT.var("clojure.core", "contains?");
		NthVar = RT.var("clojure.core", "nth");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SafeParseLongVar = RT.var("nornerio.integrated-client.utils", "safe-parse-long");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public BaoPaiEffect() {
	}

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
