/*
 * Returns the clear-subscriptions effect that build-clear-subs-effect builds from the context
 * alone, ignoring the event arguments it receives.
 */
using clojure.lang;

public class ClearSubsEffectHandler : AFunction {

    internal static readonly Var BuildClearSubsEffectVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-clear-subs-effect");

    public override object invoke(object ctx, object eventArgs) {
        {
            return ((IFn)BuildClearSubsEffectVar.getRawRoot()).invoke(ctx);
        }
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
