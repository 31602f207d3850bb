/*
 * Defines game-type->area-root, the table that AreaWithRootFunction consults, mapping the :gd game
 * type to gd-area-root's value.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_28
    {
        public static void Evaluate()
        {
            var targetVar = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "game-type->area-root");
            // gd-area-root's current root is read here, so layout_expr_27 must run first. :gd is
            // the only key, so any other game type makes AreaWithRootFunction fall back to
            // default-area-root.
            targetVar.bindRoot(
                RT.mapUniqueKeys(
                    Keyword.intern(null, "gd"),
                    RT.@var("nornerio.integrated-client.design.game.card.card-area.layout", "gd-area-root").getRawRoot()
                )
            );
            // Attaches source position metadata after the value is bound.
            targetVar.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(
                    Keyword.intern(null, "start-line"), 350,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 351,
                    Keyword.intern(null, "end-column"), 22
                ),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 350,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"
            ));
        }
    }
}
