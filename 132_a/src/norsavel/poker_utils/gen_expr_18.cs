/*
 * Registers a ConnectRepeatAssigner as the assign-cards-by-strategy method for the :repeat-connect
 * dispatch value, replacing any method already registered for it.
 */
using clojure.lang;

namespace norsavel.poker_utils
{
    public static class gen_expr_18
    {
        public static void eval()
        {
            ((MultiFn)clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy").getRawRoot()).addMethod((object)Keyword.intern((string) null, "repeat-connect"), (IFn)new ConnectRepeatAssigner());
        }
    }
}
