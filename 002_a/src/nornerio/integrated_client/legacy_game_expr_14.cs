/*
 * Adds RoomIdEffect for "<sg_QiJu_ID>"; dispatch values are compared by equality, so the string's
 * case must match exactly.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_14
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sg_QiJu_ID>", new RoomIdEffect());
        }
    }
}
