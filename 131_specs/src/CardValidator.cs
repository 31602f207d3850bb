/// <summary>
/// Predicate over one value that is truthy only when the value is a map containing the unqualified
/// keys :suit, :num, :deck-id and :id. The keywords and the map? and contains? vars are interned
/// once in the static constructor and shared by all instances, while each call reads the vars'
/// current roots.
/// </summary>
public class CardValidator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword NumKey;
    internal static clojure.lang.Keyword DeckIdKey;
    internal static clojure.lang.Keyword IdKey;
    internal static clojure.lang.Var Contains;
    internal static clojure.lang.Var IsMap;
    static CardValidator() {
        SuitKey = clojure.lang.Keyword.intern((string)null, "suit");
        NumKey = clojure.lang.Keyword.intern((string)null, "num");
        DeckIdKey = clojure.lang.Keyword.intern((string)null, "deck-id");
        IdKey = clojure.lang.Keyword.intern((string)null, "id");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
        IsMap = clojure.lang.RT.var("clojure.core", "map?");
    }
    public CardValidator() {
    }
    public override object invoke(object card) {
        object isMap = ((clojure.lang.IFn)IsMap.getRawRoot()).invoke(card);
        object isMapValue = isMap;

        // A result counts as true unless it is null or boxed false, as in Clojure, and contains?
        // runs only after map? passes.
        if ((isMap is bool ? (bool)isMapValue : isMapValue != null)) {
            object hasSuit = ((clojure.lang.IFn)Contains.getRawRoot()).invoke(card, SuitKey);
            object hasSuitValue = hasSuit;

            if ((hasSuit is bool ? (bool)hasSuitValue : hasSuitValue != null)) {
                object hasNum = ((clojure.lang.IFn)Contains.getRawRoot()).invoke(card, NumKey);
                object hasNumValue = hasNum;

                if ((hasNum is bool ? (bool)hasNumValue : hasNumValue != null)) {
                    object hasDeckId = ((clojure.lang.IFn)Contains.getRawRoot()).invoke(card, DeckIdKey);
                    object hasDeckIdValue = hasDeckId;
                    // Like Clojure's and, the first falsy result is returned unchanged, otherwise
                    // the :id test is returned; e.g. {:suit :hearts :num 3} fails at :deck-id and
                    // returns false. Only key presence is checked, not the values.
                    return (hasDeckId is bool ? (bool)hasDeckIdValue : hasDeckIdValue != null) ? (object)((clojure.lang.IFn)Contains.getRawRoot()).invoke(card, IdKey) : hasDeckId;
                }
                else {
                    return hasNumValue;
                }
            }
            else {
                return hasSuitValue;
            }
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
