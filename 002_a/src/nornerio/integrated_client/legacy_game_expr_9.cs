/*
 * Registers DefaultEffect under :default, the multimethod's default dispatch value, catching
 * messages without a specific method.
 */
using clojure.lang;
namespace nornerio.integrated_client
{
    public static class legacy_game_expr_9
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod(Keyword.intern(null, "default"), new DefaultEffect());
        }
    }
}
