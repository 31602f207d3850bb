/*
 * Registers DeclareLevelTimelineFunction as the move-timeline multimethod's method for the
 * :declare-level dispatch value; the multimethod must already exist when eval runs.
 */
namespace nornerio.integrated_client.design.game
{
    public static class game_perform_expr_13
    {
        static public void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "move-timeline").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern(null, "declare-level"), (global::clojure.lang.IFn)new DeclareLevelTimelineFunction());
        }
    }
}
