using clojure.lang;

namespace nornerio.integrated_client.design.game {
    /// <summary>
    /// Binds out-cards, the acts whose cards game->render lays on the table as the seat's out cards.
    /// </summary>
    public static class card_expr_2 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card", "out-cards");
            v.bindRoot(PersistentHashSet.create(Keyword.intern(null, "play"), Keyword.intern(null, "pay-tribute"), Keyword.intern(null, "repay-tribute"), Keyword.intern(null, "bury")));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Acts whose cards are shown on the table", Keyword.intern(null, "line"), 3, Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card.clj"));
        }
    }
}
