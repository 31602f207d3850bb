/*
 * Adds DefaultMoveDispatch under `:default`. The cast throws unless move_timeline_expr_0 has
 * already bound the var to a MultiFn.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class move_timeline_expr_2
    {
        public static void Run()
        { ((MultiFn)(RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot())).addMethod(Keyword.intern(null, "default"), (IFn)new DefaultMoveDispatch()); }
    }
}
