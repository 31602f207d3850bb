/*
 * Defines pure-state-timeline as a function var in the move-timeline namespace, binding its root
 * and then setting its arglists and doc metadata.
 */
using clojure.lang;
namespace nornerio.integrated_client.design.game.game_perform
{
    public static class move_timeline_expr_1
    {
        public static void eval()
        {
            Var timelineVar = RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "pure-state-timeline");
            // The root is rebound on every run, with no hasRoot check, so a reload replaces any
            // earlier function.
            timelineVar.bindRoot(new PureStateTimelineFn());
            timelineVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "card-state-hyperlink")) }), Keyword.intern(null, "doc"), "A timeline that only opens the card-state hyperlink."));
        }
    }
}
