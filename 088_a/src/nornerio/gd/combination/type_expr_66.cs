/*
 * Adds a StraightFlushMatcher as the :straight-flush method of find-type-matches. That var's root
 * must already hold a MultiFn, or the cast throws.
 */
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
namespace nornerio.gd.combination
{
    public static class type_expr_66
    {
        public static void eval()
{
 ((MultiFn)RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()).addMethod(Keyword.intern(null, "straight-flush"), (IFn)new StraightFlushMatcher());
}
    }
}
