/*
 * Routes "<sg_Swap_Room>" to SwapRoomEffect by adding a method to the message->effect multimethod,
 * creating a new effect instance each call.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_13
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sg_Swap_Room>", new SwapRoomEffect());
        }
    }
}
