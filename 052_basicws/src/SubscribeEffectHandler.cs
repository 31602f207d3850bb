/*
 * The :subscribe method of handle-pull-response, which passes the context and the response's
 * successful sub-ids to build-add-subs-effect and returns its result.
 */
using Clojure = clojure.lang;

public class SubscribeEffectHandler : Clojure.AFunction {
    internal static readonly Clojure.Var BuildAddSubsEffectVar = Clojure.RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-add-subs-effect");
    internal static readonly Clojure.Var FilterSuccSubsVar = Clojure.RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "filter-succ-subs");

    public SubscribeEffectHandler(){
    }

    /// <summary>
    /// The middle argument is unused; both functions are read from their Var roots at each call.
    /// </summary>
    public override object invoke(object ctx, object x, object resp) {
        return ((Clojure.IFn)BuildAddSubsEffectVar.getRawRoot()).invoke(ctx, ((Clojure.IFn)FilterSuccSubsVar.getRawRoot()).invoke(resp));
    }

    public override bool HasArity(int n) {
        if (n == 3)
            return true;
        return false;
    }
}
