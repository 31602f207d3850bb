/*
 * Defines game-record-source in nornerio.data-sync.sync-source.game-record. It is a map of the ops
 * it supports, a cached :servers entry read from the db's key-value store, a :get-server function
 * that takes the first server, and a system map of two cached lookups. Fnk wraps a body the same
 * way DbContextMeta.Cached does, handing deps to cache-wrapper.
 */
using System;
using clojure.lang;

/// <summary>
/// The game-record servers the db keeps under [:data-sync-source :game-record-source :servers].
/// </summary>
public class GameRecordServersLookup : AFunction
{
    static Keyword DbKvKeyword = Keyword.intern(null, "db-kv");
    public override Object invoke(Object funMap, Object ignored)
    {
        // The fun map's :db-kv function gets the path as three keys; the second argument is not
        // used.
        return ((IFn)RT.get(funMap, DbKvKeyword)).invoke(Keyword.intern(null, "data-sync-source"), Keyword.intern(null, "game-record-source"), Keyword.intern(null, "servers"));
    }
    public override bool HasArity(int arity){switch(arity){ case 2:{return true;}}return false;}
}

/// <summary>
/// The :get-server of the game-record source: the first of its servers.
/// </summary>
public class FirstGameRecordServer : AFunction
{
    static Var FirstVar = RT.var("clojure.core", "first");
    public override Object invoke(Object servers, Object effect)
    {
        // The effect is not used; with no servers the result is nil.
        return ((IFn)FirstVar.getRawRoot()).invoke(servers);
    }
    public override bool HasArity(int arity){switch(arity){ case 2:{return true;}}return false;}
}

namespace nornerio.data_sync.sync_source
{
    /// <summary>
    /// (def game-record-source ..): the user's recent games and a game's record by :game-id, from
    /// the game-record servers; ::recent-games and ::game-records read them back from the db.
    /// </summary>
    public static class game_record_expr_0
    {
        static Object Fnk(IFn body, IFn deps)
        {
            return ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(body), null), deps);
        }

        public static void eval()
        {
            Keyword opName = Keyword.intern("pullable", "op-name");
            // Ops are keyed by :op-id keywords; game-record-by-id lists [:game-id] under
            // :pullable/with, and recent-games lists nothing there.
            Object ops = RT.mapUniqueKeys(
                Keyword.intern("op-id", "recent-games"), RT.mapUniqueKeys(opName, Keyword.intern(null, "recent-games")),
                Keyword.intern("op-id", "game-record-by-id"), RT.mapUniqueKeys(opName, Keyword.intern(null, "game-record-by-id"), Keyword.intern("pullable", "with"), RT.vector(Keyword.intern(null, "game-id"))));
            // Each lookup is cached against its own picker: recent games against
            // SyncRespDbKvPicker, game records against EventDbKvPicker.
            Object systemMap = RT.mapUniqueKeys(
                Keyword.intern("nornerio.data-sync.sync-source.game-record", "recent-games"), Fnk(new RecentGamesLookup(), new SyncRespDbKvPicker()),
                Keyword.intern("nornerio.data-sync.sync-source.game-record", "game-records"), Fnk(new GameRecordsLookup(), new EventDbKvPicker()));
            Var v = RT.var("nornerio.data-sync.sync-source.game-record", "game-record-source");
            v.bindRoot(RT.mapUniqueKeys(
                Keyword.intern(null, "support-op"), ops,
                Keyword.intern(null, "servers"), Fnk(new GameRecordServersLookup(), new SyncRespDbKvPicker()),
                Keyword.intern(null, "get-server"), new FirstGameRecordServer(),
                Keyword.intern(null, "system-map"), systemMap));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The game record sync source: recent games and game records"));
        }
    }
}
