/*
 * Registers a RepeatFourOptions as the assign-cards-by-strategy method for the :repeat-4 dispatch
 * value.
 */
using clojure.lang;

namespace norsavel.poker_utils
{
    public static class gen_expr_19
    {
        public static void eval()
        {
            ((MultiFn)clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy").getRawRoot()).addMethod((object)Keyword.intern((string) null, "repeat-4"), (IFn)new RepeatFourOptions());
        }
    }
}
