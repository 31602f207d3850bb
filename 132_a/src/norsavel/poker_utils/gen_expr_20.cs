/*
 * Holds an eval method whose body is empty, so calling it changes nothing.
 */
using clojure.lang;

namespace norsavel.poker_utils
{
    public static class gen_expr_20
    {
        public static void eval()
        {
        }
    }
}
