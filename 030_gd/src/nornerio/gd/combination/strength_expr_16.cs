/// <summary>
/// SecondIsThreeFn tests whether the second element of its argument equals 3, so a pair such as [:7
/// 3] gives true and [:7 2] gives false. strength_expr_16.eval registers StraightStrength as the
/// straight method of cards-strength.
/// </summary>
public class SecondIsThreeFn : clojure.lang.AFunction {
        public override object invoke(object entry) {
            // Returns the boxed result of Clojure's = rather than a C# bool, so callers see it
            // through Clojure truthiness.
            return ((clojure.lang.IFn) SecondIsThreeFn.EqualFn.getRawRoot()).invoke((object) 3L, ((clojure.lang.IFn) SecondIsThreeFn.SecondFn.getRawRoot()).invoke(entry));
        }
        
        public override bool HasArity(int arity) {
            if (arity != 1) {
                return false;
            }
            return true;
        }
        
        static SecondIsThreeFn() {
            SecondIsThreeFn.EqualFn = clojure.lang.RT.var("clojure.core", "=");
            SecondIsThreeFn.SecondFn = clojure.lang.RT.var("clojure.core", "second");
        }
        
        public SecondIsThreeFn() {
        }
        
        internal static clojure.lang.Var EqualFn;
        
        internal static clojure.lang.Var SecondFn;
    }

namespace nornerio.gd.combination {
    public static class strength_expr_16 {
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "straight"), (clojure.lang.IFn) new StraightStrength());
        }
    }
}
