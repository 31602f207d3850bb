/*
 * A two-argument comparator over nums that forwards to compare-num with extraArg as the third
 * argument. extraArg must be set before use; if it is left unset, null is passed.
 */
using clojure.lang;
public class NumComparer : AFunction {
    internal static Var CompareNumVar;
    internal object extraArg;
    public override object invoke(object num1, object num2) {
        return ((IFn)CompareNumVar.getRawRoot()).invoke(num1, num2, this.extraArg);
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 2:
            return true;
        default:
            return false;
        }
    }
    static NumComparer() {
        CompareNumVar = RT.var("norsavel.big-two.combination.rank", "compare-num");
    }
}
