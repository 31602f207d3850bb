/*
 * Hooks JiaoFenResultEffect into message->effect under "<sg_JiaoFen_Result>"; each call to eval
 * registers a new effect instance.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_15
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sg_JiaoFen_Result>", new JiaoFenResultEffect());
        }
    }
}
