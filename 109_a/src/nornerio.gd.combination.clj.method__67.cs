/// <summary>
/// Serves as TargetFn for HigherThanDispatcher. Only the first argument is cast to Combination, and
/// its _higher_QMARK_ is called with the second argument passed through unchecked. A
/// non-Combination first argument throws InvalidCastException.
/// </summary>
public class HigherThanFunction : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.combination.Combination, object> {
    public HigherThanFunction() {
    }
    public object invokeTyped(nornerio.gd.combination.Combination combination, object other) {
        return combination._higher_QMARK_(other);
    }
    public override object invoke(object combination, object other) {
        return invokeTyped((nornerio.gd.combination.Combination)combination, other);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
