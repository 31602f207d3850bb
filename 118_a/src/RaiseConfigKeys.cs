using clojure.lang;

/// <summary>
/// Opens the raise windows: nil without a raise config; otherwise no choices yet and the windows
/// open at once for everybody, or for the boss alone when the order is :dealer-first or
/// :sequential (the challengers join after the boss has chosen).
/// </summary>
public class RaiseConfigKeys : AFunction {
    internal static Keyword RaiseConfigKey = Keyword.intern(null, "raise-config");
    internal static Keyword PlayersNumKey = Keyword.intern(null, "players-num");
    internal static Keyword BossKey = Keyword.intern(null, "boss");
    internal static Keyword OrderKey = Keyword.intern(null, "order");
    internal static Keyword DealerFirstKey = Keyword.intern(null, "dealer-first");
    internal static Keyword SequentialKey = Keyword.intern(null, "sequential");
    internal static Keyword CanRaiseKey = Keyword.intern(null, "can-raise?");
    internal static Keyword RaiseChoicesKey = Keyword.intern(null, "raise-choices");
    internal static Var SetVar = RT.var("clojure.core", "set");
    internal static Var RangeVar = RT.var("clojure.core", "range");
    public override object invoke(object state) {
        object raiseConfig = RT.get(state, RaiseConfigKey);
        if (!RT.booleanCast(raiseConfig)) {
            return null;
        }
        object order = RT.get(raiseConfig, OrderKey);
        object open = (order == DealerFirstKey || order == SequentialKey)
            ? PersistentHashSet.create(RT.get(state, BossKey))
            : ((IFn)SetVar.getRawRoot()).invoke(((IFn)RangeVar.getRawRoot()).invoke(RT.get(state, PlayersNumKey)));
        return RT.mapUniqueKeys(CanRaiseKey, open, RaiseChoicesKey, PersistentArrayMap.EMPTY);
    }
    public override bool HasArity(int c) {
        return c == 1;
    }
}
