/*
 * One-argument closure that calls nornerio.prop.effect/reward-effect with the reward followed by
 * the captured prop, context and Channel fields. The creator sets these fields after construction.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class RewardEffectClosure : clojure.lang.AFunction {
    // 'nornerio.prop.effect/reward-effect
    internal static Var RewardEffectVar;
  internal Object prop;
  internal Object context;
  internal Object Channel;
    static RewardEffectClosure() {
        RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
    }
    public RewardEffectClosure() {}

    public override Object invoke(Object reward) {
    // The argument order is fixed: the reward comes first, then the three fields.
    return ((IFn)(Object)RewardEffectVar.getRawRoot()).invoke(reward, prop, context, Channel);
    }

    public override bool HasArity(int arity) {
    if(arity != 1) { return false; }
    return true;
    }
}
