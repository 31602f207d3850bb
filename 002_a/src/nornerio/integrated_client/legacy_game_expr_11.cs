/*
 * Registers a JoinRoomEffect for dispatch value "<sg_Qiju_Join>"; adding the same value again
 * replaces the previous method.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_11
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sg_Qiju_Join>", new JoinRoomEffect());
        }
    }
}
