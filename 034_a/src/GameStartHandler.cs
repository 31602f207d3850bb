/*
 * Stores the delta in the game map under :game-start with clojure.core/assoc; the update type
 * argument is not used.
 */
using clojure.lang;

public class GameStartHandler : AFunction {
    internal static Keyword GameStartKey;
    internal static Var AssocVar;

    static GameStartHandler() {
        GameStartKey = Keyword.intern(null, "game-start");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public GameStartHandler() {
    }

    /// <summary>
    /// Any earlier :game-start value is replaced, not merged.
    /// </summary>
    public override object invoke(object game, object _type, object delta) {
        return ((IFn)AssocVar.getRawRoot()).invoke(game, GameStartKey, delta);
    }

    public override bool HasArity(int f) {
        if (f != 3) {
            return false;
        }

        return true;
    }
}
