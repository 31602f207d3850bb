/*
 * Adds JoinSelfEffect to message->effect for "<sh_Qiju_Join_Self>"; legacy_game_expr_8 must have
 * bound the MultiFn first.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_10
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sh_Qiju_Join_Self>", new JoinSelfEffect());
        }
    }
}
