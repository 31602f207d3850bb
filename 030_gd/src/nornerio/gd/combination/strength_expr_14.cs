/// <summary>
/// NotAPredicate is a one-argument filter that is true for anything not equal to the keyword :a.
/// ManySameCardStrength uses it to drop the ace from a set of nums. strength_expr_14.eval registers
/// ManySameCardStrength as the many-same-card method.
/// </summary>
public class NotAPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
        public bool invokeTyped(object card) {
            object result = ((clojure.lang.IFn) NotAPredicate.NotEqualFn.getRawRoot()).invoke((object) NotAPredicate.AKey, card);
            // The result of not= is reduced to a bool by Clojure truthiness: a bool stays as it
            // is, and anything else is true unless it is null.
            return (!(result is bool) ? result != null : (bool) result);
        }
        
        /// <summary>
        /// The untyped path boxes the bool through Magic.Constants and returns its shared True and
        /// False objects.
        /// </summary>
        public override object invoke(object card) {
            return this.invokeTyped(card) ? (object) Magic.Constants.True : (object) Magic.Constants.False;
        }
        
        public override bool HasArity(int arity) {
            if (arity != 1) {
                return false;
            }
            return true;
        }
        
        static NotAPredicate() {
            NotAPredicate.AKey = clojure.lang.Keyword.intern((string) null, "a");
            NotAPredicate.NotEqualFn = clojure.lang.RT.var("clojure.core", "not=");
        }
        
        public NotAPredicate() {
        }
        
        internal static clojure.lang.Keyword AKey;
        
        internal static clojure.lang.Var NotEqualFn;
    }

namespace nornerio.gd.combination {
    public static class strength_expr_14 {
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "many-same-card"), (clojure.lang.IFn) new ManySameCardStrength());
        }
    }
}
