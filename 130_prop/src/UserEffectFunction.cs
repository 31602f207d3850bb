/*
 * Closure over a shared context that calls user-effect with that context and one user;
 * UserEffectsForUsers maps it over a user collection.
 */
using clojure.lang;


public class UserEffectFunction : AFunction {
    internal static Var UserEffectVar;
    /// <summary>
    /// Must be assigned before invoke.
    /// </summary>
    internal object ctx;

    static UserEffectFunction() {
        UserEffectVar = RT.var("nornerio.prop.effect.impl", "user-effect");
    }

    public UserEffectFunction() {
    }

    public override object invoke(object user) {
        return ((IFn)UserEffectVar.getRawRoot()).invoke(ctx, user);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
