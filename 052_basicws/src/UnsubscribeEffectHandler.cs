/*
 * The :unsubscribe method of handle-pull-response, which passes the context and the response's
 * successful sub-ids to build-remove-subs-effect and returns its result.
 */
using Clojure = clojure.lang;

public class UnsubscribeEffectHandler : Clojure.AFunction {
    internal static readonly Clojure.Var BuildRemoveSubsEffectVar = Clojure.RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-remove-subs-effect");
    internal static readonly Clojure.Var FilterSuccSubsVar = Clojure.RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "filter-succ-subs");

    public UnsubscribeEffectHandler(){
    }

    /// <summary>
    /// The middle argument is unused; both functions are read from their Var roots on every call.
    /// </summary>
    public override object invoke(object ctx, object x, object resp) {
        return ((Clojure.IFn)BuildRemoveSubsEffectVar.getRawRoot()).invoke(ctx, ((Clojure.IFn)FilterSuccSubsVar.getRawRoot()).invoke(resp));
    }

    public override bool HasArity(int n) {
        if (n == 3)
            return true;
        return false;
    }
}
