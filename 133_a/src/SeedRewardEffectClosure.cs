/*
 * One-argument closure that passes a reward, followed by its prop, context and FieldMap fields, to
 * nornerio.prop.effect/reward-effect. The creator sets these fields after construction.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class SeedRewardEffectClosure : clojure.lang.AFunction {
    // 'nornerio.prop.effect/reward-effect
    internal static Var RewardEffectVar;
  internal Object prop;
  internal Object context;
  internal Object FieldMap;
    static SeedRewardEffectClosure() {
        RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
    }
    public SeedRewardEffectClosure() {}

    public override Object invoke(Object reward) {
    return ((IFn)(Object)RewardEffectVar.getRawRoot()).invoke(reward, prop, context, FieldMap);
    }

    public override bool HasArity(int arity) {
    if(arity != 1) { return false; }
    return true;
    }
}
