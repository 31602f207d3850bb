/// <summary>
/// Closes every raise window at once and recomputes the raise multipliers, but only when the state
/// has a truthy :raise-config. In that case :can-raise? is replaced by an empty set before
/// compute-raise-muls runs. Otherwise the state comes back without changes and no multipliers are
/// computed.
/// </summary>
public class RaiseWindowCloser : clojure.lang.AFunction
{
    internal static readonly clojure.lang.Keyword RaiseConfigKey = clojure.lang.Keyword.intern(null, "raise-config");

    internal static readonly clojure.lang.Keyword CanRaiseKey = clojure.lang.Keyword.intern(null, "can-raise?");

    internal static readonly clojure.lang.Var ComputeRaiseMulsVar = clojure.lang.RT.var("nornerio.eqw.core", "compute-raise-muls");

    internal static readonly clojure.lang.Var NotVar = clojure.lang.RT.var("clojure.core", "not");

    internal static readonly clojure.lang.Var AssocVar = clojure.lang.RT.var("clojure.core", "assoc");

    internal static readonly clojure.lang.Var SeqVar = clojure.lang.RT.var("clojure.core", "seq");

    internal static readonly clojure.lang.Var SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");

    public RaiseWindowCloser()
    {
    }

    public override object invoke(object rawState)
    {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(rawState);
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rawState)) : rawState;
        object raiseConfig = clojure.lang.RT.get(state, RaiseConfigKey);
        // assoc replaces the value rather than merging, so a set such as #{0 2} becomes #{}; camps
        // and order play no part here, unlike in the per-player closer.
        return (raiseConfig is bool ? (bool)raiseConfig : raiseConfig != null) ? ((clojure.lang.IFn)ComputeRaiseMulsVar.getRawRoot()).invoke(((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(state, CanRaiseKey, clojure.lang.PersistentHashSet.EMPTY)) : state;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        else
            return true;
    }
}
