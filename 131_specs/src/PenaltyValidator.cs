/// <summary>
/// Predicate over a player value that is truthy only when it is a map containing the unqualified
/// keys :combi, :penalty-single? and :penalty-card?. The tests run in that order and stop at the
/// first falsy result, which is returned unchanged; the keywords and vars are static and shared by
/// all instances.
/// </summary>
public class PenaltyValidator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CombiKey;
    internal static clojure.lang.Keyword PenaltyCardKey;
    internal static clojure.lang.Keyword PenaltySingleKey;
    internal static clojure.lang.Var Contains;
    internal static clojure.lang.Var IsMap;
    static PenaltyValidator() {
        CombiKey = clojure.lang.Keyword.intern((string)null, "combi");
        PenaltyCardKey = clojure.lang.Keyword.intern((string)null, "penalty-card?");
        PenaltySingleKey = clojure.lang.Keyword.intern((string)null, "penalty-single?");
        Contains = clojure.lang.RT.var("clojure.core", "contains?");
        IsMap = clojure.lang.RT.var("clojure.core", "map?");
    }
    public PenaltyValidator() {
    }
    public override object invoke(object player) {
        object isMap = ((clojure.lang.IFn)IsMap.getRawRoot()).invoke(player);
        object isMapValue = isMap;

        // Null and boxed false are the only falsy outcomes, following Clojure truthiness.
        if ((isMap is bool ? (bool)isMapValue : isMapValue != null)) {
            object hasCombi = ((clojure.lang.IFn)Contains.getRawRoot()).invoke(player, CombiKey);
            object hasCombiValue = hasCombi;

            if ((hasCombi is bool ? (bool)hasCombiValue : hasCombiValue != null)) {
                object hasPenaltySingle = ((clojure.lang.IFn)Contains.getRawRoot()).invoke(player, PenaltySingleKey);
                object hasPenaltySingleValue = hasPenaltySingle;
                // Only presence is tested, so {:combi nil :penalty-single? false :penalty-card?
                // false} passes. A map lacking :penalty-single? returns that false without
                // checking :penalty-card?.
                return (hasPenaltySingle is bool ? (bool)hasPenaltySingleValue : hasPenaltySingleValue != null) ? (object)((clojure.lang.IFn)Contains.getRawRoot()).invoke(player, PenaltyCardKey) : hasPenaltySingle;
            }
            else {
                return hasCombiValue;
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
