/*
 * Builds the combined user effect for many users by calling user-effect once per user with the
 * shared context and merging the resulting maps.
 */
using clojure.lang;


public class UserEffectsForUsers : AFunction {
    internal static Var UserEffectVar;
    internal static Var IntoVar;
    internal static Var ApplyVar;
    internal static Var MapVar;
    internal static Var MergeWithVar;

    static UserEffectsForUsers() {
        UserEffectVar = RT.var("nornerio.prop.effect.impl", "user-effect");
        IntoVar = RT.var("clojure.core", "into");
        ApplyVar = RT.var("clojure.core", "apply");
        MapVar = RT.var("clojure.core", "map");
        MergeWithVar = RT.var("clojure.core", "merge-with");
    }

    public UserEffectsForUsers() {
    }

    public override object invoke(object ctx, object users) {
        IFn apply = (IFn)ApplyVar.getRawRoot();
        object mergeWith = MergeWithVar.getRawRoot();
        object into = IntoVar.getRawRoot();
        IFn map = (IFn)MapVar.getRawRoot();
        UserEffectFunction userEffect = new UserEffectFunction();
        userEffect.ctx = ctx;
        // merge-with into pours values under the same key together, so {:db [a]} and {:db [b]}
        // give {:db [a b]}. An empty users collection gives nil.
        return apply.invoke(mergeWith, into, map.invoke(userEffect, users));
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
