/*
 * Registers DealTimelineFunction as the move-timeline multimethod's method for the :deal dispatch
 * value; the multimethod must already be defined when eval runs.
 */
namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_11
    {
        static public void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern(null, "deal"), (global::clojure.lang.IFn)new DealTimelineFunction());
        }
    }
}
