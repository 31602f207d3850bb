/*
 * Opens a perform. It looks up the stored record for the perform's id and either starts a fresh
 * record or keeps the existing one. It then attaches the normalized script and hands the result,
 * with the current game time, to next-perform-record. The env map supplies db-kv, which is called
 * with the perform key to get the records by id, and f-game-time, which is called once for now.
 */
using System;

using clojure.lang;

public class OpenPerformFn : AFunction {
internal static Keyword DbKvKey; internal static Keyword PerformIdKey; internal static Keyword StopAtKey; internal static Keyword ScriptKey; internal static Keyword StartAtKey; internal static Keyword FGameTimeKey; internal static Keyword PerformKey; internal static Var NextPerformRecordVar; internal static Var NormalizePerformVar; internal static Var AssocVar; internal static Var SeqVar; internal static Var IsSeqVar;
static OpenPerformFn() {
    DbKvKey = Keyword.intern(null, "db-kv");
    PerformIdKey = Keyword.intern(null, "perform-id");
    StopAtKey = Keyword.intern(null, "stop-at");
    ScriptKey = Keyword.intern(null, "script");
    StartAtKey = Keyword.intern(null, "start-at");
    FGameTimeKey = Keyword.intern(null, "f-game-time");
    PerformKey = Keyword.intern("nornerio.perform", "perform");
    NextPerformRecordVar = RT.var("nornerio.perform", "next-perform-record");
    NormalizePerformVar = RT.var("nornerio.perform", "normalize-perform");
    AssocVar = RT.var("clojure.core", "assoc");
    SeqVar = RT.var("clojure.core", "seq");
    IsSeqVar = RT.var("clojure.core", "seq?");
}

public OpenPerformFn() {}

public override Object invoke(Object env, Object performArg) {
    Object envIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(env);
    Object envMap = ((envIsSeq is bool ? (bool)envIsSeq : envIsSeq != null) ? PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((ISeq)(env)))))) : env);
    Object db_kv = RT.get(envMap, DbKvKey);
    Object game_time = RT.get(envMap, FGameTimeKey);
    Object performIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(performArg);
    Object performMap = ((performIsSeq is bool ? (bool)performIsSeq : performIsSeq != null) ? PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((ISeq)(performArg)))))) : performArg);
    Object perform_id = RT.get(performMap, PerformIdKey);
    // Normalization receives the whole perform map, after any seq-to-map conversion.
    Object p = ((IFn)NormalizePerformVar.getRawRoot()).invoke(performMap);
    Object spec = RT.get(((IFn)db_kv).invoke(PerformKey), perform_id);
    Object now = ((IFn)game_time).invoke();
    IFn nextRecord = (IFn)NextPerformRecordVar.getRawRoot();
    IFn assoc = (IFn)AssocVar.getRawRoot();
    bool missing = Util.identical(spec, null);
    // An unknown id, or a record with a truthy :stop-at, restarts from {:start-at now} and drops
    // the old record's keys. A running record is kept, so its original :start-at survives and only
    // :script is replaced.
    Object restart = (missing ? (object)true : ((IFn)StopAtKey).invoke(spec));
    return nextRecord.invoke(assoc.invoke(((restart is bool ? (bool)restart : restart != null) ? (object)RT.mapUniqueKeys(new object[] {StartAtKey, now}) : spec), ScriptKey, p), now);

}

public override bool HasArity(int arity) {
    if(arity != 2) {
        return false;
    }
    return true;
}
}
