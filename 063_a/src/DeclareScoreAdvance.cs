/*
 * Exposes a two-argument function that passes the state and move unchanged to the
 * declare-score-advance var of the core namespace and returns its result.
 */
using clojure.lang;
public class DeclareScoreAdvance : clojure.lang.AFunction {
    internal static clojure.lang.Var DeclareScoreVar;
    static DeclareScoreAdvance() {
        DeclareScoreVar = clojure.lang.RT.var("nornerio.eqw.core", "declare-score-advance");
    }
    public DeclareScoreAdvance() {
    }
    public override object invoke(object state, object move) {
        return ((clojure.lang.IFn) (DeclareScoreVar.getRawRoot())).invoke(state, move);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
