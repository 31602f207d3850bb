/*
 * Looks up the synced game room by calling the context's :db-kv value with the :syncing-game-room
 * key.
 */
using RT = global::clojure.lang.RT;


public class SyncingGameRoomGetter : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword DbKvKey;
	internal static global::clojure.lang.Keyword SyncingGameRoomKey;
	
	
	static SyncingGameRoomGetter() {
		DbKvKey = global::clojure.lang.Keyword.intern((string)null, "db-kv");
		SyncingGameRoomKey = global::clojure.lang.Keyword.intern((string)null, "syncing-game-room");
	}
	
	
	public SyncingGameRoomGetter() {
	}

	/// <summary>
	/// The :db-kv value must be callable; if it is nil the cast call throws, and the second
	/// argument is ignored.
	/// </summary>
	public override object invoke(object fmk24715, object p__24716) {
		object db_kv = RT.get(fmk24715, (object)DbKvKey);
		return ((global::clojure.lang.IFn)db_kv).invoke((object)SyncingGameRoomKey);
	}

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
