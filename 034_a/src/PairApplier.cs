/*
 * Turns one [key value] pair into [key (apply Function value args)]; Function and args must be set
 * before invoke.
 */
using clojure.lang;

public class PairApplier : AFunction {
    internal static Var NthVar;
    internal static Var ApplyVar;
    internal object Function;
    internal ISeq args;

    static PairApplier() {
        NthVar = RT.var("clojure.core", "nth");
        ApplyVar = RT.var("clojure.core", "apply");
    }

    public PairApplier() {
    }

    public APersistentVector invokeTyped(object p__3787) {
        object m = p__3787;
        // nth with a null default gives nil for a missing key or value instead of throwing.
        object key = ((IFn)NthVar.getRawRoot()).invoke(m, 0L, null);
        object value = ((IFn)NthVar.getRawRoot()).invoke(m, 1L, null);
        // apply spreads args after value: with args (1 2), Function gets (value 1 2).
        return (APersistentVector)RT.vector(new object[]{key, ((IFn)ApplyVar.getRawRoot()).invoke(Function, value, (object)args)});

    }

    public override object invoke(object p__3787) {
        return invokeTyped(p__3787);
    }

    public override bool HasArity(int m) {
        if (m != 1) {
            return false;
        }

        return true;
    }
}
