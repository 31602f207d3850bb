/*
 * Adds DeclareScoreAdvance to the advance multimethod under the declare-score dispatch value. The
 * root of advance must already be a MultiFn, or the cast fails.
 */
using clojure.lang;
namespace nornerio.eqw
{
    public static class playing_expr_83 {
        public static void Bind() {
            Var v;
            v = RT.var("nornerio.eqw.playing", "advance");
            ((MultiFn) v.getRawRoot()).addMethod(Keyword.intern((string) null, "declare-score"), new DeclareScoreAdvance());
        }
    }
}
