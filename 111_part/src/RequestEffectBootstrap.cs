/*
 * Loads the request code by evaluating its top-level forms in sequence. One form of the parent
 * effect namespace runs first, then the request forms numbered 0 through 13. Later forms may use
 * vars that earlier ones define, so this order is kept.
 */
using Magic;
using clojure.lang;

public static class RequestEffectBootstrap
{
    public static void Initialize()
    {
        nornerio.data_sync.effect_expr_1.eval();
        nornerio.data_sync.effect.request_expr_0.eval();
        nornerio.data_sync.effect.request_expr_1.eval();
        nornerio.data_sync.effect.request_expr_2.eval();
        nornerio.data_sync.effect.request_expr_3.eval();
        nornerio.data_sync.effect.request_expr_4.eval();
        nornerio.data_sync.effect.request_expr_5.eval();
        nornerio.data_sync.effect.request_expr_6.eval();
        nornerio.data_sync.effect.request_expr_7.eval();
        nornerio.data_sync.effect.request_expr_8.eval();
        nornerio.data_sync.effect.request_expr_9.eval();
        nornerio.data_sync.effect.request_expr_10.eval();
        nornerio.data_sync.effect.request_expr_11.eval();
        nornerio.data_sync.effect.request_expr_12.eval();
        nornerio.data_sync.effect.request_expr_13.eval();
    }
}
