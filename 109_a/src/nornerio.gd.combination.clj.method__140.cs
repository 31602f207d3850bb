/// <summary>
/// Serves as TargetFn for CardsDispatcher. It casts its single argument to Combination and returns
/// _cards() on it. A non-Combination argument throws InvalidCastException, and a null argument
/// fails when the method is called.
/// </summary>
public class CardsFunction : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.combination.Combination> {
    public CardsFunction() {
    }
    public object invokeTyped(nornerio.gd.combination.Combination combination) {
        return combination._cards();
    }
    public override object invoke(object combination) {
        return invokeTyped((nornerio.gd.combination.Combination)combination);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
