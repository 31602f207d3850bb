/*
 * Defines three vars of the sync-after-queue namespace: field-min-wuxing, on-queue-fail, and a
 * system-map that routes the :op-id/start-multi-queue event to on-queue-fail. Their metadata
 * records arglists as destructuring maps with the namespaced :field/keys and :design/keys, plus
 * doc strings.
 */
using Clojure = clojure.lang;

namespace nornerio.integrated_client.design.game {
    public static class sync_after_queue_expr_0 {
        public static void eval() {
            Clojure.Var v = Clojure.RT.var("nornerio.integrated-client.design.game.sync-after-queue", "field-min-wuxing");
            v.bindRoot(new EnterLimitTimesBetCount());
            // The arglists show one map read with :field/keys, so the values come from
            // :field/enter-limit and :field/bet-count. By the doc, an enter limit of 3 with a bet
            // count of 100 gives 300.
            v.setMeta((Clojure.IPersistentMap)Clojure.RT.mapUniqueKeys(Clojure.Keyword.intern(null, "arglists"), Clojure.PersistentList.create(new object[] { Clojure.RT.vector(Clojure.RT.mapUniqueKeys(Clojure.Keyword.intern("field", "keys"), Clojure.RT.vector(Clojure.Symbol.intern(null, "enter-limit"), Clojure.Symbol.intern(null, "bet-count")))) }), Clojure.Keyword.intern(null, "doc"), "The least wuxing a field lets a user in with: its enter limit times its bet count."));
        }
    }
    public static class sync_after_queue_expr_1 {
        public static void eval() {
            Clojure.Var v = Clojure.RT.var("nornerio.integrated-client.design.game.sync-after-queue", "on-queue-fail");
            v.bindRoot(new FieldMinWuxingSelector());
            // The arglists take two maps. The first is read with :design/keys for game-field-map
            // and f-sync-event->user-msg. The second is the event, read for sync-result, sync-data
            // and from-effect, and also bound whole as event.
            v.setMeta((Clojure.IPersistentMap)Clojure.RT.mapUniqueKeys(Clojure.Keyword.intern(null, "arglists"), Clojure.PersistentList.create(new object[] { Clojure.RT.vector(Clojure.RT.mapUniqueKeys(Clojure.Keyword.intern("design", "keys"), Clojure.RT.vector(Clojure.Symbol.intern(null, "game-field-map"), Clojure.Symbol.intern(null, "f-sync-event->user-msg"))), Clojure.RT.mapUniqueKeys(Clojure.Keyword.intern(null, "keys"), Clojure.RT.vector(Clojure.Symbol.intern(null, "sync-result"), Clojure.Symbol.intern(null, "sync-data"), Clojure.Symbol.intern(null, "from-effect")), Clojure.Keyword.intern(null, "as"), Clojure.Symbol.intern(null, "event"))) }), Clojure.Keyword.intern(null, "doc"), "Shows why a queue request failed: the recharge guide for too little wuxing, the game entrance when no field is left, else the failure's message."));
        }
    }
    public static class sync_after_queue_expr_2 {
        public static void eval() {
            Clojure.Var v = Clojure.RT.var("nornerio.integrated-client.design.game.sync-after-queue", "system-map");
            // getRawRoot copies on-queue-fail's current value into the map, so
            // sync_after_queue_expr_1 must run first; rebinding on-queue-fail later leaves the old
            // function in the map.
            v.bindRoot(Clojure.RT.mapUniqueKeys(Clojure.Keyword.intern(null, "event-fns"), Clojure.RT.mapUniqueKeys(Clojure.Keyword.intern("op-id", "start-multi-queue"), Clojure.RT.var("nornerio.integrated-client.design.game.sync-after-queue", "on-queue-fail").getRawRoot())));
        }
    }
}
