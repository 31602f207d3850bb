/*
 * Registers a transform for :user/name that returns nil, so that entry adds nothing when
 * BuildDbEffects merges the per-entry results.
 */
using clojure.lang;


public class NullNameTransform : AFunction {
    public NullNameTransform() {
    }

    public override object invoke(object key, object value, object context, object user) {
        return null;
    }

    public override bool HasArity(int arity) {
        if (arity != 4) {
            return false;
        }
        return true;
    }
}


namespace  nornerio.prop.effect {
    public static class impl_expr_10 {

        /// <summary>
        /// addMethod replaces any method already registered for the same dispatch value.
        /// </summary>
        public static void eval() {
            ((MultiFn)RT.var("nornerio.prop.effect.impl", "transform").getRawRoot()).addMethod(Keyword.intern("user", "name"), new NullNameTransform());
        }
    }
}
