/*
 * Registers RecentGamesSyncEffects as the op-id/recent-games method of the
 * sync-resp-event->effects multimethod. It also defines GameRecordsLookup, which calls the db-kv
 * function from its map with the namespaced game-records key.
 */
using System;
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
    public static class game_record_expr_1
    {
        /// <summary>
        /// Calling addMethod again with the same dispatch value replaces the earlier method rather
        /// than adding a second one.
        /// </summary>
        public static void Apply()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "recent-games"), new RecentGamesSyncEffects());
            return;
        }
    }
}

public class GameRecordsLookup : AFunction
{
    static Keyword DbKvKeyword;
    static Keyword GameRecordsKeyword;
    static GameRecordsLookup()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        GameRecordsKeyword = Keyword.intern("nornerio.data-sync.sync-source.game-record", "game-records");
    }
    public override Object invoke(Object funMap, Object ignored)
    {
        Object dbKv = RT.get(funMap, DbKvKeyword);
        // Reads the same top-level key that GameRecordByIdSyncEffects writes under; the second
        // argument is ignored.
        return ((IFn)dbKv).invoke(GameRecordsKeyword);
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
