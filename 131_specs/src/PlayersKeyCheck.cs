/// <summary>
/// One-argument predicate returning clojure.core/contains? of the value and the unqualified
/// :players keyword. Only the key's presence is tested, and a nil value yields false.
/// </summary>
public class PlayersKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Var Contains;
    static PlayersKeyCheck() {
        PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public PlayersKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, PlayersKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
