/*
 * Maps "<sg_Exch_Seat>" to ExchangeSeatEffect on message->effect; the cast fails unless the var
 * already holds a MultiFn.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_12
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sg_Exch_Seat>", new ExchangeSeatEffect());
        }
    }
}
