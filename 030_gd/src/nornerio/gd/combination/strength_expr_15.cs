/// <summary>
/// Computes the strength of a many-same-card combination, which after dispatch means connected
/// pairs or connected triples. invokeTyped collects the distinct :num values of the cards and drops
/// :a when both :a and :2 are present. It maps the remaining nums through num-&gt;point and keeps
/// the largest as the point. The result map carries the caller's combiType, the non-bomb level from
/// levels, and that point. strength_expr_15.eval registers FullHouseStrength, not this class, under
/// full-house.
/// </summary>
public class ManySameCardStrength : clojure.lang.AFunction {
        public clojure.lang.APersistentMap invokeTyped(object combiType, object asCards, object levelNum) {
            // Duplicates collapse here, so three pairs of :3, :4 and :5 give the set #{:3 :4 :5}.
            object nums = ((clojure.lang.IFn) ManySameCardStrength.SetFn.getRawRoot()).invoke(((clojure.lang.IFn) ManySameCardStrength.MapFn.getRawRoot()).invoke((object) ManySameCardStrength.NumKey, asCards));
            // A set called as a function returns the element or null, so hasAce is either :a or
            // null.
            object hasAce = ((clojure.lang.IFn) nums).invoke((object) ManySameCardStrength.AKey);
            // Acts as a short-circuit and. The :2 lookup happens only when :a was found; otherwise
            // the null in hasAce is carried on.
            object hasAceAndTwo = (hasAce is bool ? (bool) hasAce : hasAce != null) ? ((clojure.lang.IFn) nums).invoke((object) ManySameCardStrength.TwoKey) : hasAce;
            // When both are present, the ace is removed so that it does not count as the high
            // card. For example, #{:a :2 :3} becomes #{:2 :3}, while #{:q :k :a} has no :2 and
            // keeps :a.
            object countedNums = (hasAceAndTwo is bool ? (bool) hasAceAndTwo : hasAceAndTwo != null) ? ((clojure.lang.IFn) ManySameCardStrength.SetFn.getRawRoot()).invoke(((clojure.lang.IFn) ManySameCardStrength.FilterFn.getRawRoot()).invoke((object) new NotAPredicate(), nums)) : nums;
            // apply max needs at least one number, so asCards must not be empty and num->point
            // must return numbers.
            object point = ((clojure.lang.IFn) ManySameCardStrength.ApplyFn.getRawRoot()).invoke(ManySameCardStrength.MaxFn.getRawRoot(), ((clojure.lang.IFn) ManySameCardStrength.MapFn.getRawRoot()).invoke(ManySameCardStrength.NumToPointFn.getRawRoot(), countedNums));
            // :level is the :non-bomb entry of the levels root, the same value the one-same-card
            // method uses.
            return (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { ManySameCardStrength.TypeKey, combiType, ManySameCardStrength.LevelKey, ((clojure.lang.IFn) ManySameCardStrength.NonBombKey).invoke(ManySameCardStrength.LevelsVar.getRawRoot()), ManySameCardStrength.PointKey, point });
        }
        
        public override object invoke(object combiType, object asCards, object levelNum) {
            return this.invokeTyped(combiType, asCards, levelNum);
        }
        
        public override bool HasArity(int arity) {
            if (arity != 3) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Interns every keyword and resolves every var once for the class. The vars are read with
        /// getRawRoot on each call, so a later redefinition of num-&gt;point or levels is picked
        /// up.
        /// </summary>
        static ManySameCardStrength() {
            ManySameCardStrength.NumKey = clojure.lang.Keyword.intern((string) null, "num");
            ManySameCardStrength.NonBombKey = clojure.lang.Keyword.intern((string) null, "non-bomb");
            ManySameCardStrength.TypeKey = clojure.lang.Keyword.intern((string) null, "type");
            ManySameCardStrength.LevelKey = clojure.lang.Keyword.intern((string) null, "level");
            ManySameCardStrength.TwoKey = clojure.lang.Keyword.intern((string) null, "2");
            ManySameCardStrength.PointKey = clojure.lang.Keyword.intern((string) null, "point");
            ManySameCardStrength.AKey = clojure.lang.Keyword.intern((string) null, "a");
            ManySameCardStrength.SetFn = clojure.lang.RT.var("clojure.core", "set");
            ManySameCardStrength.MaxFn = clojure.lang.RT.var("clojure.core", "max");
            ManySameCardStrength.FilterFn = clojure.lang.RT.var("clojure.core", "filter");
            ManySameCardStrength.MapFn = clojure.lang.RT.var("clojure.core", "map");
            ManySameCardStrength.NumToPointFn = clojure.lang.RT.var("nornerio.gd.combination.strength", "num->point");
            ManySameCardStrength.ApplyFn = clojure.lang.RT.var("clojure.core", "apply");
            ManySameCardStrength.LevelsVar = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
            ManySameCardStrength.NotEqualFn = clojure.lang.RT.var("clojure.core", "not=");
        }
        
        public ManySameCardStrength() {
        }
        
        internal static clojure.lang.Keyword NumKey;
        
        internal static clojure.lang.Keyword NonBombKey;
        
        internal static clojure.lang.Keyword TypeKey;
        
        internal static clojure.lang.Keyword LevelKey;
        
        internal static clojure.lang.Keyword TwoKey;
        
        internal static clojure.lang.Keyword PointKey;
        
        internal static clojure.lang.Keyword AKey;
        
        internal static clojure.lang.Var SetFn;
        
        internal static clojure.lang.Var MaxFn;
        
        internal static clojure.lang.Var FilterFn;
        
        internal static clojure.lang.Var MapFn;
        
        internal static clojure.lang.Var NumToPointFn;
        
        internal static clojure.lang.Var ApplyFn;
        
        internal static clojure.lang.Var LevelsVar;
        
        internal static clojure.lang.Var NotEqualFn;
    }

namespace nornerio.gd.combination {
    /// <summary>
    /// Like the other eval classes, this requires cards-strength to already hold a MultiFn.
    /// </summary>
    public static class strength_expr_15 {
        public static void eval() {
            ((clojure.lang.MultiFn) clojure.lang.RT.var("nornerio.gd.combination.strength", "cards-strength").getRawRoot()).addMethod((object) clojure.lang.Keyword.intern((string) null, "full-house"), (clojure.lang.IFn) new FullHouseStrength());
        }
    }
}
