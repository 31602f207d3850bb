/// <summary>
/// One-argument predicate that checks, through contains?, whether the value has the unqualified
/// :game-over? key. A key holding false still passes, since only presence is tested.
/// </summary>
public class GameOverKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword GameOverKey;
    internal static clojure.lang.Var Contains;
    static GameOverKeyCheck() {
        GameOverKey = clojure.lang.Keyword.intern((string)null, "game-over?");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public GameOverKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, GameOverKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
