using clojure.lang;

namespace nornerio.integrated_client.design.game.card
{
    /// <summary>
    /// Binds ignored-reason, the fail reasons of an advance-game sync that on-advance-game takes as
    /// settled (only the timer is closed).
    /// </summary>
    public static class pre_out_expr_8
    {
        public static void eval()
        {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out", "ignored-reason");
            var.bindRoot(PersistentHashSet.EMPTY);
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), (object)127, Keyword.intern(null, "end-line"), (object)132), Keyword.intern(null, "line"), (object)127, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"));
        }
    }
}
