using clojure.lang;

/// <summary>
/// The store of an app whose state lives in memory only: {:state (atom {})}.
/// </summary>
public class MemStoreMaker : AFunction {
    internal static Keyword StateKey;
    internal static Var AtomVar;

    static MemStoreMaker() {
        StateKey = Keyword.intern(null, "state");
        AtomVar = RT.var("clojure.core", "atom");
    }

    public override object invoke(object config) {
        return RT.mapUniqueKeys(StateKey, ((IFn)AtomVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY));
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// The value the store holds under k.
/// </summary>
public class MemGetState : AFunction {
    internal static Keyword StateKey;
    internal static Var DerefVar;

    static MemGetState() {
        StateKey = Keyword.intern(null, "state");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public override object invoke(object store, object k) {
        return RT.get(((IFn)DerefVar.getRawRoot()).invoke(RT.get(store, StateKey)), k);
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
/// <summary>
/// Sets k to v in the store; gives v.
/// </summary>
public class MemSetState : AFunction {
    internal static Keyword StateKey;
    internal static Var SwapVar;
    internal static Var AssocVar;

    static MemSetState() {
        StateKey = Keyword.intern(null, "state");
        SwapVar = RT.var("clojure.core", "swap!");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public override object invoke(object store, object k, object v) {
        ((IFn)SwapVar.getRawRoot()).invoke(RT.get(store, StateKey), AssocVar.getRawRoot(), k, v);
        return v;
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
