/*
 * Registers a SeedForSaleEffect as the sync-resp-event->effects method for :op-id/seed-for-sale;
 * eval needs that var to already hold a MultiFn, since its root is cast to one.
 */
namespace nornerio.data_sync.sync_source {
    using System.Collections.Concurrent;
    using clojure.lang;

    public static class prop_expr_6 {

        public static void eval()
        {((MultiFn)clojure.lang.RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(clojure.lang.Keyword.intern("op-id", "seed-for-sale"), new SeedForSaleEffect());}
    }
}
