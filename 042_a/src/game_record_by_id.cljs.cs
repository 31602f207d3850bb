/*
 * Builds the effects for a game-record-by-id sync response. On a truthy sync-result it takes the
 * record under sync-data's game-record-by-id key. It then stores that record with db/assoc-in in
 * the namespaced game-records map, keyed by the record's own game-id. A nil or false sync-result
 * yields nil, meaning no effects.
 */
using clojure.lang;

public class GameRecordByIdSyncEffects : AFunction
{
    static Keyword GameIdKeyword;
    static Keyword SyncDataKeyword;
    static Keyword GameRecordByIdKeyword;
    static Keyword AssocInKeyword;
    static Keyword SyncResultKeyword;
    static Keyword GameRecordsNamespacedKeyword;
    static Keyword DbTxKeyword;
    static Var IsSeqVar;
    static Var GetInVar;
    static Var SeqVar;
    static GameRecordByIdSyncEffects()
    {
        GameIdKeyword = Keyword.intern(null, "game-id");
        SyncDataKeyword = Keyword.intern(null, "sync-data");
        GameRecordByIdKeyword = Keyword.intern(null, "game-record-by-id");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        SyncResultKeyword = Keyword.intern(null, "sync-result");
        GameRecordsNamespacedKeyword = Keyword.intern("nornerio.data-sync.sync-source.game-record", "game-records");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        IsSeqVar = RT.var("clojure.core", "seq?");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqVar = RT.var("clojure.core", "seq");
    }
    /// <summary>
    /// The record of a successful game-record-by-id answer is kept among the game records under
    /// its game id.
    /// </summary>
    public override object invoke(object system, object evt)
    {
        object sys = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
        // An event given as a seq of alternating keys and values becomes a hash map before the
        // keyword lookups.
        object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
        if (!RT.booleanCast(RT.get(ev, SyncResultKeyword)))
            return null;
        // get-in with a single-key path acts like a plain get on sync-data.
        object record = ((IFn)GetInVar.getRawRoot()).invoke(RT.get(ev, SyncDataKeyword), RT.vector(GameRecordByIdKeyword));
        // For example, a record {:game-id 7} gives {:db-tx [[:db/assoc-in
        // [:game-record/game-records 7] record]]}. A record with no game-id is stored under the
        // key nil.
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(GameRecordsNamespacedKeyword, RT.get(record, GameIdKeyword)), record)));
    }
    public override bool HasArity(int arity){switch(arity){ case 2:{return true;}}return false;}
}
