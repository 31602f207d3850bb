/*
 * Per-entry function for mapping over a user map: it splits a map entry into key and value and
 * passes both, with the stored context and user, to the transform multimethod.
 */
using clojure.lang;


public class TransformInvoker : AFunction {
    internal static Var NthVar;
    internal static Var TransformVar;
    /// <summary>
    /// Both fields must be assigned by the creator before the function is invoked.
    /// </summary>
    internal object context;
    internal object user;

    static TransformInvoker() {
        NthVar = RT.var("clojure.core", "nth");
        TransformVar = RT.var("nornerio.prop.effect.impl", "transform");
    }

    public TransformInvoker() {
    }

    public override object invoke(object entry) {
        object pair = entry;
        object key = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
        object value = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
        return ((IFn)TransformVar.getRawRoot()).invoke(key, value, context, user);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
