/*
 * Builds the effects for a recent-games sync response. When the event's sync-result is truthy, the
 * game infos under sync-data, recent-games, game-infos are written into the user session by a
 * single db/assoc-in transaction. Otherwise the result is nil, meaning no effects. EventDbKvPicker
 * pulls db-kv out of a map or a key-value seq and returns it in a one-element vector.
 */
using System;
using clojure.lang;

public class EventDbKvPicker : AFunction
{
    static Keyword DbKvKeyword;
    static Var IsSeqVar;
    static Var SeqVar;
    static EventDbKvPicker()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public APersistentVector invokeTyped(Object arg)
    {
        Object input = arg;
        // A seq such as (:db-kv f) is turned into the map {:db-kv f}, so the get below finds the
        // value.
        Object argMap = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(input))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(input)):input;
        Object dbKv = RT.get(argMap, DbKvKeyword);
        return (APersistentVector)RT.vector(dbKv);
    }
    public override Object invoke(Object arg){return invokeTyped(arg);}
    public override bool HasArity(int arity){switch(arity){ case 1:{return true;}}return false;}
}

public class RecentGamesSyncEffects : AFunction
{
    static Keyword RecentGamesKeyword;
    static Keyword SyncDataKeyword;
    static Keyword RecentGamesNamespacedKeyword;
    static Keyword GameInfosKeyword;
    static Keyword AssocInKeyword;
    static Keyword SyncResultKeyword;
    static Keyword DbTxKeyword;
    static Keyword UserSessionKeyword;
    static Var IsSeqVar;
    static Var GetInVar;
    static Var SeqVar;
    static RecentGamesSyncEffects()
    {
        RecentGamesKeyword = Keyword.intern(null, "recent-games");
        SyncDataKeyword = Keyword.intern(null, "sync-data");
        RecentGamesNamespacedKeyword = Keyword.intern("nornerio.data-sync.sync-source.game-record", "recent-games");
        GameInfosKeyword = Keyword.intern(null, "game-infos");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        SyncResultKeyword = Keyword.intern(null, "sync-result");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        UserSessionKeyword = Keyword.intern(null, "user-session");
        IsSeqVar = RT.var("clojure.core", "seq?");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqVar = RT.var("clojure.core", "seq");
    }
    /// <summary>
    /// The game infos of a successful recent-games answer are kept in the user session.
    /// </summary>
    public override Object invoke(Object system, Object evt)
    {
        Object sys = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
        // Keyword arguments passed as a seq, for example (:sync-result true :sync-data d), become
        // a hash map so that the lookups below work.
        Object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
        // Both nil and false count as failure and give nil, so a failed sync writes nothing.
        if (!RT.booleanCast(RT.get(ev, SyncResultKeyword)))
            return null;
        // get-in gives nil when any key on the path is missing. For example, sync-data
        // {:recent-games {}} gives nil infos, and that nil is still written.
        Object infos = ((IFn)GetInVar.getRawRoot()).invoke(RT.get(ev, SyncDataKeyword), RT.vector(RecentGamesKeyword, GameInfosKeyword));
        // The result has the shape {:db-tx [[:db/assoc-in [:user-session
        // :game-record/recent-games] infos]]}, where the second path key is namespaced.
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(UserSessionKeyword, RecentGamesNamespacedKeyword), infos)));
    }
    public override bool HasArity(int arity){switch(arity){ case 2:{return true;}}return false;}
}
