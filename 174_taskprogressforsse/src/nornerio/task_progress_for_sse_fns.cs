using clojure.lang;

/// <summary>
/// Hands each record of its topics to the :notify-handler as the body for service.
/// </summary>
public class NotifyProcess : AFunction {
    internal object service;

    public override object invoke(object context, object topic, object record) {
        return RT.mapUniqueKeys(Keyword.intern(null, "notify"), RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "service"), service, Keyword.intern(null, "body"), record)));
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
