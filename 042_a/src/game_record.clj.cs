/*
 * Two functions that read a db-kv function out of an argument map. RecentGamesLookup calls db-kv
 * with a two-key path to fetch the recent games kept in the user session. SyncRespDbKvPicker
 * returns db-kv wrapped in a one-element vector, and it also accepts a seq of alternating keys and
 * values.
 */
using System;
using clojure.lang;

public class RecentGamesLookup : AFunction
{
    static Keyword DbKvKeyword;
    static Keyword RecentGamesKeyword;
    static Keyword UserSessionKeyword;
    static RecentGamesLookup()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        RecentGamesKeyword = Keyword.intern("nornerio.data-sync.sync-source.game-record", "recent-games");
        UserSessionKeyword = Keyword.intern(null, "user-session");
    }
    /// <summary>
    /// Only the map in the first argument is read; the second argument is ignored.
    /// </summary>
    public override Object invoke(Object funMap, Object ignored)
    {
        Object dbKv = RT.get(funMap, DbKvKeyword);
        // The path, user-session then the namespaced recent-games key, is the one
        // RecentGamesSyncEffects writes to.
        return ((IFn)dbKv).invoke(UserSessionKeyword, RecentGamesKeyword);
    }
    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 2:
                {
                    return true;
                }
        }
        return false;
    }
}

public class SyncRespDbKvPicker : AFunction
{
    static Keyword DbKvKeyword;
    static Var IsSeqVar;
    static Var SeqVar;
    static SyncRespDbKvPicker()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public APersistentVector invokeTyped(Object arg)
    {
        Object input = arg;
        // A seq such as (:db-kv f) becomes {:db-kv f} before the lookup, while a map is used as
        // given.
        Object argMap = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(input))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(input)):input;
        Object dbKv = RT.get(argMap, DbKvKeyword);
        return (APersistentVector)RT.vector(dbKv);
    }
    public override Object invoke(Object arg){return invokeTyped(arg);}
    public override bool HasArity(int arity){switch(arity){ case 1:{return true;}}return false;}
}
