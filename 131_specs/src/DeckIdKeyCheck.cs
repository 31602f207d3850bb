/// <summary>
/// One-argument predicate returning contains? of the value and the unqualified :deck-id keyword.
/// The keyword and var are created once per type, and a nil value yields false.
/// </summary>
public class DeckIdKeyCheck : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DeckIdKey;
    internal static clojure.lang.Var Contains;
    static DeckIdKeyCheck() {
        DeckIdKey = clojure.lang.Keyword.intern((string)null, "deck-id");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
    }
    public DeckIdKeyCheck() {
    }
    public override object invoke(object value) {
        return ((clojure.lang.IFn)Contains.getRawRoot()).invoke(value, DeckIdKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
