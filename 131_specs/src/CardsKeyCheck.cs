/// <summary>
/// One-argument predicate returning clojure.core/contains? of the value and the unqualified :cards
/// keyword. Both are set once in the static constructor, and only the key's presence is tested, not
/// its value.
/// </summary>
public class CardsKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Var Contains;
    static CardsKeyCheck() {
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public CardsKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, CardsKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
