/// <summary>
/// Builds a removal transaction for one timer. Given a [time-type timers] pair, it returns {:db-tx
/// [[:db/assoc-in [:timers time-type TimerId] nil]]} when the timers map holds TimerId, and nil
/// otherwise.
/// </summary>
public class RemoveTimerTransform : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TimersKey;
    internal static clojure.lang.Keyword DbAssocInKey;
    internal static clojure.lang.Keyword DbTxKey;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var NthVar;
    /// <summary>
    /// Id of the timer to remove; it must be assigned before invoke, since an unset field makes
    /// contains? look up a nil key.
    /// </summary>
    internal object TimerId;
    static RemoveTimerTransform() {
        TimersKey = clojure.lang.Keyword.intern((string)null, "timers");
        DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");
        DbTxKey = clojure.lang.Keyword.intern((string)null, "db-tx");
        ContainsVar = clojure.lang.RT.@var("clojure.core", "contains?");
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
    }
    public RemoveTimerTransform() {
    }
    public override object invoke(object entry) {
        object timeType = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object timers = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        object hasTimer = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(timers, TimerId);
        // Only nil and false count as false here. Example: entry [:game-time {:t1 {...}}] with
        // TimerId :t1 yields {:db-tx [[:db/assoc-in [:timers :game-time :t1] nil]]}, while a
        // missing :t1 yields nil.
        return (hasTimer is bool ? (bool)hasTimer : hasTimer != null) ? clojure.lang.RT.mapUniqueKeys(new object[]{DbTxKey, clojure.lang.RT.vector(new object[]{clojure.lang.RT.vector(new object[]{DbAssocInKey, clojure.lang.RT.vector(new object[]{TimersKey, timeType, TimerId}), null})})}) : null;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
