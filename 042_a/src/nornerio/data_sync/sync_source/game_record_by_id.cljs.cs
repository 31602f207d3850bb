/*
 * Registers GameRecordByIdSyncEffects as the op-id/game-record-by-id method of the
 * sync-resp-event->effects multimethod.
 */
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
    public static class game_record_expr_2
    {
        public static void Apply()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "game-record-by-id"), new GameRecordByIdSyncEffects());
            return;
        }
    }
}
