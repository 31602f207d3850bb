/*
 * Registers a TransferPropEffect as the sync-resp-event->effects method for :op-id/prop-transfer;
 * the var must already hold a MultiFn.
 */
namespace nornerio.data_sync.sync_source {
    using clojure.lang;

    public static class prop_expr_13 {

        public static void eval()
        {((MultiFn)clojure.lang.RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(clojure.lang.Keyword.intern("op-id", "prop-transfer"), new TransferPropEffect());}
    }
}
