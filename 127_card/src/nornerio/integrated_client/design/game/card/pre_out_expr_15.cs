/*
 * Binds the show-pre-out-card? var to a new ShowPreOutCardFn and sets metadata with an arglist of
 * [pre-out event] plus line, column and file keys. PreOutCardsUpdateFn reads this var each time it
 * updates moves, so the binding must exist by then, and ShowPreOutCardFn in turn needs
 * valid-pre-out? to be bound.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card {
    public static class pre_out_expr_15 {
        public static void eval() {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out", "show-pre-out-card?");
            var.bindRoot((object)new ShowPreOutCardFn());
            var.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "pre-out"), Symbol.intern((string)null, "event")})}), Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), (object)193, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)198, Keyword.intern((string)null, "end-column"), (object)44}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)193, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"}));
        }
    }
}
