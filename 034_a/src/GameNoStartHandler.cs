/*
 * Stores an incoming delta in the game map under :game-no-start with clojure.core/assoc and
 * ignores the update type.
 */
using clojure.lang;

public class GameNoStartHandler : AFunction {
    internal static Keyword GameNoStartKey;
    internal static Var AssocVar;

    static GameNoStartHandler() {
        GameNoStartKey = Keyword.intern(null, "game-no-start");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public GameNoStartHandler() {
    }

    /// <summary>
    /// Returns a new map and leaves the argument map as is; for a nil game, assoc yields a fresh
    /// map {:game-no-start delta}.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((IFn)AssocVar.getRawRoot()).invoke(game, GameNoStartKey, delta);
    }

    public override bool HasArity(int f) {
        if (f != 3) {
            return false;
        }

        return true;
    }
}
