/*
 * Defines nornerio.eqw/next-acts as a NextActs instance. Its metadata documents one map argument
 * that is destructured for :can-raise? and :boss and also kept whole as state, followed by the doc
 * text and the source position.
 */
namespace nornerio {
    public static class eqw_expr_118 {
        public static void eval() {
            // NextActs reads next-pos through that var, so next-pos, bound by eqw_expr_117, must
            // already be bound by the time next-acts is first called. Binding next-acts here does
            // not need it.
            clojure.lang.Var nextActs = clojure.lang.RT.var("nornerio.eqw", "next-acts");
            // Binds nornerio.eqw/next-acts; it maps seats to the actions they may take.
            nextActs.bindRoot((object)new NextActs());
            // According to the doc, the boss's action list gains :give-up when the boss can
            // surrender, and a player's list gains :raise when that player can raise.
            nextActs.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "can-raise?"), clojure.lang.Symbol.intern((string)null, "boss")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "state")})})}), clojure.lang.Keyword.intern((string)null, "doc"), "返回下一个行动的位置和可执行的动作列表.\n   当庄家可以投降时, 在动作列表中追加 :give-up.\n   当玩家可以加注时, 在动作列表中追加 :raise.", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1494, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1512, clojure.lang.Keyword.intern((string)null, "end-column"), (object)26}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1494, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"}));
        }
    }
}
