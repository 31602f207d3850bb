/*
 * Evaluate has an empty body, so running it changes no state.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card.card_area
{
    public static class layout_expr_30
    {
        public static void Evaluate()
        {
        }
    }
}
