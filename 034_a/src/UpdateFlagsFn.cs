/*
 * Passes the game through update-offline and then update-timeout, giving each a copy of the delta
 * with its own flag set to false.
 */
using Magic;
using clojure.lang;

public class UpdateFlagsFn : AFunction {
    internal static Keyword TimeoutFlagKey;
    internal static Keyword OfflineFlagKey;
    internal static Var UpdateTimeoutVar;
    internal static Var UpdateOfflineVar;
    internal static Var AssocVar;

    static UpdateFlagsFn() {
        TimeoutFlagKey = Keyword.intern(null, "timeout?");
        OfflineFlagKey = Keyword.intern(null, "offline?");
        UpdateTimeoutVar = RT.var("nornerio.card-game.core", "update-timeout");
        UpdateOfflineVar = RT.var("nornerio.card-game.core", "update-offline");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public UpdateFlagsFn() {
    }

    public override object invoke(object game, object delta) {
        // update-offline runs first on the delta plus :offline? false, and its result goes to
        // update-timeout with the delta plus :timeout? false, so each call sees only its own flag.
        return ((IFn)UpdateTimeoutVar.getRawRoot()).invoke(((IFn)UpdateOfflineVar.getRawRoot()).invoke(game,
            ((IFn)AssocVar.getRawRoot()).invoke(delta, OfflineFlagKey, Magic.Constants.False)), ((IFn)AssocVar.getRawRoot()).invoke(delta, TimeoutFlagKey,
            Magic.Constants.False));
    }

    public override bool HasArity(int f) {
        if (f != 2) {
            return false;
        }

        return true;
    }
}
