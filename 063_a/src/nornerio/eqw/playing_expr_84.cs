/*
 * Adds DefaultAdvance to the advance multimethod under the default keyword. The root of advance
 * must already hold a MultiFn, or the cast fails.
 */
using clojure.lang;
namespace nornerio.eqw
{
    public static class playing_expr_84 {
        public static void Bind() {
            Var v;
            v = RT.var("nornerio.eqw.playing", "advance");
            ((MultiFn) v.getRawRoot()).addMethod(Keyword.intern((string) null, "default"), new DefaultAdvance());
        }
    }
}
