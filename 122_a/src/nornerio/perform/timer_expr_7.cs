/*
 * DbKvDependency is a one-argument function that returns a one-element vector holding the :db-kv
 * value of its argument, rebuilding a seq of pairs as a map first. timer_expr_6.eval binds
 * nornerio.perform.timer/system-map to a map with two entries. :timers holds TimersProvider,
 * wrapped by fun-wrapper, then trace-wrapper with nil, then cache-wrapper with DbKvDependency as
 * its second argument. :event-fns maps three event ids to the current roots of trigger-timer,
 * new-timer and cancel-timer.
 */
using System;
using clojure.lang;

[Serializable]
public class DbKvDependency : AFunction {
    internal static Keyword DbKvKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static DbKvDependency() {
        DbKvKey = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public DbKvDependency() {
    }

    public override APersistentVector invokeTyped(object funMap) {
        object source = funMap;

        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(source);
        object sourceMap = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)source)) : source);
        object dbKv = RT.get(sourceMap, DbKvKey);
        // For example, {:db-kv kv, :x 1} yields [kv]; a map without :db-kv yields [nil].
        return (APersistentVector)RT.vector(new object[]{dbKv});
    }

    public override object invoke(object funMap) {
        return invokeTyped(funMap);
    }

    public override bool HasArity(int arity) {
            if (arity != 1)
            return false;
        return true;
    }
}

namespace nornerio.perform {
public static class timer_expr_6 {
    public static void eval() {
        Var systemMapVar = RT.var("nornerio.perform.timer", "system-map");
        // getRawRoot is called while building this map, so the three timer vars must already be
        // bound when eval runs. Rebinding them afterwards does not change the functions stored
        // under :event-fns.
        systemMapVar.bindRoot(RT.mapUniqueKeys(new object[]{Keyword.intern(null, "timers"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new TimersProvider()), null), new DbKvDependency()), Keyword.intern(null, "event-fns"), RT.mapUniqueKeys(new object[]{Keyword.intern("event-id", "trigger-timer"), RT.var("nornerio.perform.timer", "trigger-timer").getRawRoot(), Keyword.intern("event-id", "start-timer"), RT.var("nornerio.perform.timer", "new-timer").getRawRoot(), Keyword.intern("event-id", "stop-timer"), RT.var("nornerio.perform.timer", "cancel-timer").getRawRoot()})}));
        systemMapVar.setMeta(RT.mapUniqueKeys(new object[]{Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 54, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 59, Keyword.intern(null, "end-column"), 55})
            , Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 54, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform/timer.clj"}));
        }
    }
}
