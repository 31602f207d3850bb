/*
 * Registers a SyncResponseHandler as the :op-id/in-games method of the sync-resp-event->effects
 * multimethod, whose root must already be a MultiFn.
 */
using clojure.lang;

namespace nornerio.data_sync.sync_source
{
  public static class game_expr_1
  {
    public static void eval()
    {
      ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "in-games"), new SyncResponseHandler());
    }
  }
}
