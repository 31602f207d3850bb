/*
 * Registers PlayTimelineFunction as the move-timeline multimethod's method for the :play dispatch
 * value; the multimethod must already be defined when eval runs.
 */
namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_12
    {
        static public void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern(null, "play"), (global::clojure.lang.IFn)new PlayTimelineFunction());
        }
    }
}
