/*
 * Fetches the database entity of the synced legacy game from a context map.
 */
using RT = global::clojure.lang.RT;


public class DbEntityLookup : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword SyncingLegacyGameEntityIdKey;
	internal static global::clojure.lang.Keyword DbEntityKey;
	
	
	static DbEntityLookup() {
		SyncingLegacyGameEntityIdKey = global::clojure.lang.Keyword.intern((string)null, "syncing-legacy-game-entity-id");
		DbEntityKey = global::clojure.lang.Keyword.intern((string)null, "db-entity");
	}
	
	
	public DbEntityLookup() {
	}

	/// <summary>
	/// Reads the entity id and the :db-entity function from the first argument, then calls that
	/// function with the id; the second argument is not read, and a nil :db-entity makes the call
	/// throw.
	/// </summary>
	public override object invoke(object fmk24720, object p__24721) {
		object syncing_legacy_game_entity_id = RT.get(fmk24720, (object)SyncingLegacyGameEntityIdKey);
		object db_entity = RT.get(fmk24720, (object)DbEntityKey);
		return ((global::clojure.lang.IFn)db_entity).invoke(syncing_legacy_game_entity_id);
	}

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
