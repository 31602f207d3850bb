/*
 * Reads the player scores from the synced legacy game's :win-fan entry of a context map.
 */
using RT = global::clojure.lang.RT;


public class PlayerScoresGetter : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword SyncingLegacyGameKey;
	internal static global::clojure.lang.Keyword WinFanKey;
	internal static global::clojure.lang.Keyword PlayerScoresKey;
	
	static PlayerScoresGetter() {
		SyncingLegacyGameKey = global::clojure.lang.Keyword.intern((string)null, "syncing-legacy-game");
		WinFanKey = global::clojure.lang.Keyword.intern((string)null, "win-fan");
		PlayerScoresKey = global::clojure.lang.Keyword.intern((string)null, "player-scores");
	}
	
	
	public PlayerScoresGetter() {
	}

	public override object invoke(object fmk24709, object p__24710) {
		object syncing_legacy_game = RT.get(fmk24709, (object)SyncingLegacyGameKey);
		// Each step stops at nil: no synced game or no :win-fan makes the result nil instead of
		// throwing; the second argument is not read.
		object win_fan = (syncing_legacy_game == null) ? null : ((global::clojure.lang.IFn)WinFanKey).invoke(syncing_legacy_game);
		// Keywords are called as lookup functions, so a map without :player-scores also yields
		// nil.
		return (win_fan == null) ? null : ((global::clojure.lang.IFn)PlayerScoresKey).invoke(win_fan);
	}

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
