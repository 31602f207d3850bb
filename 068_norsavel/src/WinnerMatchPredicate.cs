/// <summary>
/// Tests whether a player is the meta-game's final winner. It calls the game protocol's -winner on
/// MetaGame, takes the first item under :final, and compares that with = against the player's first
/// element.
/// </summary>
public class WinnerMatchPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Keyword FinalKey;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var WinnerVar;
    internal static clojure.lang.Var WinnerEqualsVar;
    internal object MetaGame;
    static WinnerMatchPredicate() {
        FinalKey = clojure.lang.Keyword.intern((string)null, "final");
        FirstVar = clojure.lang.RT.@var("clojure.core", "first");
        WinnerVar = clojure.lang.RT.@var("norsavel.game-protocols.game", "-winner");
        WinnerEqualsVar = clojure.lang.RT.@var("clojure.core", "=");
    }
    public WinnerMatchPredicate() {
    }
    public override object invoke(object player) {
        // MetaGame is read on every call, so -winner runs once for each player tested. If MetaGame
        // was never set, it is passed null.
        return ((clojure.lang.IFn)WinnerEqualsVar.getRawRoot()).invoke(((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)FinalKey).invoke(((clojure.lang.IFn)WinnerVar.getRawRoot()).invoke(MetaGame))), ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(player));
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
