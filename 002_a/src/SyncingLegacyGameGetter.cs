/*
 * Fetches the synced legacy game by calling the context's :db-kv value as a function with
 * :syncing-legacy-game.
 */
using RT = global::clojure.lang.RT;


public class SyncingLegacyGameGetter : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword DbKvKey;
	internal static global::clojure.lang.Keyword SyncingLegacyGameKey;
	
	
	static SyncingLegacyGameGetter() {
		DbKvKey = global::clojure.lang.Keyword.intern((string)null, "db-kv");
		SyncingLegacyGameKey = global::clojure.lang.Keyword.intern((string)null, "syncing-legacy-game");
	}
	
	
	public SyncingLegacyGameGetter() {
	}

	/// <summary>
	/// Only the first argument is used; a missing :db-kv leaves nothing to call and the invocation
	/// throws.
	/// </summary>
	public override object invoke(object fmk24704, object p__24705) {
		object db_kv = RT.get(fmk24704, (object)DbKvKey);
		return ((global::clojure.lang.IFn)db_kv).invoke((object)SyncingLegacyGameKey);
	}

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
