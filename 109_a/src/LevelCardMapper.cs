/*
 * Replaces a card number with the keyword :l when it equals Target and returns any other number
 * unchanged. Callers set Target before invoking. Example: with Target 2, 2 maps to :l and 9 stays
 * 9.
 */
using clojure.lang;

public class LevelCardMapper : AFunction {
    internal static Keyword LevelKey;
    internal static Var EqualsVar;
    internal object Target;
    static LevelCardMapper() {
        LevelKey = Keyword.intern((string)null, "l");
        EqualsVar = RT.var("clojure.core", "=");
    }
    public LevelCardMapper() {
    }
    public override object invoke(object num) {
        object isLevel = ((IFn)EqualsVar.getRawRoot()).invoke(num, Target);
        return RT.booleanCast(isLevel) ? LevelKey : num;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
