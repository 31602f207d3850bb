/// <summary>
/// Fallback for dispatch values with no handler of their own: no moves.
/// </summary>
public class DefaultEndingHandler : clojure.lang.AFunction {
    public DefaultEndingHandler() {
    }
    /// <summary>
    /// Gives nil whatever the state and pos, so such dispatches yield no moves rather than an
    /// error.
    /// </summary>
    public override object invoke(object state, object pos) {
        return null;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class ending_expr_75 {
        /// <summary>
        /// Under the :default key, ending-possible-moves falls back to this handler for dispatch
        /// values that have no method of their own.
        /// </summary>
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IFn)new DefaultEndingHandler());
        }
    }
}
