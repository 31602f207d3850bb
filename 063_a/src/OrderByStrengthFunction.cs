/// <summary>
/// Passes the state and a card collection unchanged to the order-by-strength var of the core
/// namespace and returns its result. HasArity reports only two-argument calls as supported.
/// </summary>
public class OrderByStrengthFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var OrderByStrengthVar;
    static OrderByStrengthFunction() {
        OrderByStrengthVar = clojure.lang.RT.var("nornerio.eqw.core", "order-by-strength");
    }
    public OrderByStrengthFunction() {
    }
    public override object invoke(object state, object cardsVec) {
        return ((clojure.lang.IFn) (object) OrderByStrengthVar.getRawRoot()).invoke(state, cardsVec);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
