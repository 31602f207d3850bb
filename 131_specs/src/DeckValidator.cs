/// <summary>
/// Predicate that is truthy only for a map holding both the unqualified :types-def and :cards keys.
/// They are tested in that order with short-circuiting, so contains? never runs on a non-map value.
/// </summary>
public class DeckValidator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword TypesDefKey;
    internal static clojure.lang.Var Contains;
    internal static clojure.lang.Var IsMap;
    static DeckValidator() {
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        TypesDefKey = clojure.lang.Keyword.intern((string)null, "types-def");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
        IsMap = clojure.lang.RT.var("clojure.core", "map?");
    }
    public DeckValidator() {
    }
    public override object invoke(object deck) {
        object isMap = ((clojure.lang.IFn)IsMap.getRawRoot()).invoke(deck);
        object isMapValue = isMap;

        if ((isMap is bool ? (bool)isMapValue : isMapValue != null)) {
            object hasTypesDef = ((clojure.lang.IFn)Contains.getRawRoot()).invoke(deck, TypesDefKey);
            object hasTypesDefValue = hasTypesDef;
            // The final result is contains? for :cards, or else the falsy :types-def result
            // unchanged; e.g. a map with only :cards returns false, and a nil deck returns map?'s
            // false.
            return (hasTypesDef is bool ? (bool)hasTypesDefValue : hasTypesDefValue != null) ? (object)((clojure.lang.IFn)Contains.getRawRoot()).invoke(deck, CardsKey) : hasTypesDef;
        }
        else {
            return isMapValue;
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
